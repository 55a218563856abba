/*
 * A road exposes its movement type and an array of point lists.
 */
using System.Collections.Generic;
using UnityEngine;

public interface IRoad_Data
{
    TypeCharacterMove typeMove { get; }
    List<Vector3>[] ListPoint { get; }
}

public interface IRoad : IRoad_Data
{
}
