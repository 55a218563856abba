using UnityEngine;

/// <summary>
/// An item slot that GetObject can select and drag an item out of.
/// </summary>
public interface IAdditionManager
{
    GameObject CreateItem();
    void Select();
    void Reset();
    bool CanGet();
    float zItemMove { get; }
    Camera cameraMoveObj { get; }
    int countTimes { get; }
}

/// <summary>
/// The item being dragged: dropped elsewhere it acts, dropped back on its slot it cancels.
/// </summary>
public interface IAddition
{
    void Action();
    void OnDrag();
    void Cancel();
}
