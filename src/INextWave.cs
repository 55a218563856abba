/*
 * Contracts for a next-wave marker, split into display (follow, select, hide) and handling
 * (selection state and bonus).
 */
using UnityEngine;

public interface INextWave_Display
{
    void Follow(Vector3 pos, TypeCharacterMove typeMove, bool fill);
    void OnSelected(bool onSelected);
    void Off();
}

public interface INextWave_Handle
{
    bool isSelected { get; }
    int Bonus { get; }
}

public interface INextWave : INextWave_Display, INextWave_Handle
{
}
