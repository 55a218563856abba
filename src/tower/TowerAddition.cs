/*
 * Handles a tower being dragged in for placement. Each OnDrag maps the tower's position from the
 * ui camera into the main camera's world and finds the land, or the tower's land, under it. When
 * this tower type can be built there, that land previews its range. Action then either builds on
 * that land and raises onBuildTower, or plays an effect at the tower's spot and hides it. Cancel
 * clears the preview and hides the tower. Because the iTowerLand setter turns off the old land's
 * preview on every change, at most one land shows it.
 */
using System;
using mainCamera;
using UnityEngine;

namespace tower
{
public class TowerAddition : MonoBehaviour, IAddition
{
    private Tower_Control tower_Control;
    public Action onBuildTower { get; set; }
    private void Awake()
    {
        tower_Control = GetComponent<Tower_Control>();
    }

    public void Action()
    {
        // CanBuild is checked again because the land is whatever the last OnDrag found.
        if (iTowerLand!= null && iTowerLand.CanBuild(tower_Control.TypeTower))
        {
            // The range previews are turned off before BuildTower so the land does not keep
            // showing them.
            iTowerLand.ShowNextRanger(false);
            iTowerLand.ShowRanger(false);
            iTowerLand.BuildTower(this.gameObject);
            onBuildTower?.Invoke();
        }
        else
        {
            var effect = CallEffect.Call((int)CallEffect.TypeEffect.throwShit);
            effect.SetActive(true);
            effect.transform.position = transform.position;
            gameObject.SetActive(false);
        }
    }

    private ITowerLand iTL;
    private ITowerLand iTowerLand
    {
        get => iTL;
        set
        {
            // Previews change only when the land changes, so repeated OnDrag calls over the same
            // land do nothing.
            if (value != iTL)
            {
                if (iTL != null)
                {
                    iTL.ShowNextRanger(false);
                    iTL.ShowRanger(false);
                }

                if (value != null && value.CanBuild(tower_Control.TypeTower))
                {
                    // nextRanger is set before ShowNextRanger so the preview uses this tower's
                    // range.
                    value.nextRanger = tower_Control.towerData.ranger;
                    value.ShowNextRanger(true);
                    value.ShowRanger(true);
                }

                iTL = value;
            }
        }
    }

    /// <summary>
    /// Maps this object's position through the ui camera's screen space into the main camera's
    /// world space, where the land and towers are looked up.
    /// </summary>
    Vector2 pos => CameraManager.GetCamera("main").ScreenToWorldPoint(CameraManager.GetCamera("ui").WorldToScreenPoint(transform.position));

    public void OnDrag()
    {
        iTowerLand = StaticFunc.GetObjAtPosition<ITowerLand>(pos);
        if (iTowerLand == null)
        {
            var iTower = StaticFunc.GetObjAtPosition<ITower>(pos);
            if (iTower != null)
            {
                iTowerLand = iTower.iTowerLand;
            }
        }
    }

    public void Cancel()
    {
        // Clears the range previews on the land it was over.
        iTowerLand = null;
        gameObject.SetActive(false);
    }
}
}
