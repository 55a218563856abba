/*
 * A drag-and-drop hell-fire item. OnDrag records the tower land under the item, or takes it from a
 * tower there if no land is hit. Action casts HellFire on that land. If no land was found or it
 * refuses, Action spawns an effect at the drop point instead. In every case the item is then
 * deactivated.
 */
using System;
using UnityEngine;

public class HellFireObj : MonoBehaviour, IAddition
{
    private ITowerLand iTL;
    public float timeHellFire { get; set; }

    public Action onAction { get; set; }

    public void Action()
    {
        if (iTowerLand == null || !iTowerLand.CanHellFire())
        {
            GameObject effect = CallEffect.Call((int)CallEffect.TypeEffect.throwShit);
            effect.SetActive(true);
            effect.transform.position = transform.position;
        }
        else
        {
            if (onAction != null) onAction();
            iTowerLand.HellFire(timeHellFire);
        }
        gameObject.SetActive(false);
    }

    private ITowerLand iTowerLand
    {
        get => iTL;
        set => iTL = value;
    }

    public void OnDrag()
    {
        iTowerLand = StaticFunc.GetObjAtPosition<ITowerLand>(pos);
        if (iTowerLand == null)
        {
            ITower iTower = StaticFunc.GetObjAtPosition<ITower>(pos);
            if (iTower != null)
            {
                iTowerLand = iTower.iTowerLand;
            }
        }
    }

    /// <summary>
    /// Converts the item's UI-camera position to main-camera world space through screen
    /// coordinates, so the lookup hits map objects.
    /// </summary>
    private Vector2 pos => CameraManager.GetCamera("main")
        .ScreenToWorldPoint(CameraManager.GetCamera("ui").WorldToScreenPoint(transform.position));

    public void Cancel()
    {
        gameObject.SetActive(false);
    }
}
