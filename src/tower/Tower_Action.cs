/*
 * Base class for tower behaviour components; Awake and Action are virtual and empty here.
 */
using System;
using UnityEngine;

namespace tower
{
public class Tower_Action : MonoBehaviour
{
    protected virtual void Awake()
    {
    }

    public virtual void Action()
    {
        
    }
}
}
