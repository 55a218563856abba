/*
 * Runs one reusable hell fire item that the player drags out of a UI slot, then times it as a 5
 * second active phase followed by a 40 second reload. Two fill bars and a greyed icon show both
 * phases. Open is set from GameSetup in Start. It toggles the lock overlay and marks the item
 * ready or not. CreateItem hands out the same scene object each time and wires its onAction to
 * start the reload coroutine. From the first frame of that coroutine until the reload ends, CanGet
 * returns false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdditionHellFireManager : MonoBehaviour, IAdditionManager
{
    [SerializeField]
    GameObject hellFireObj;
    [SerializeField]
    GameObject selectedObj;
    [SerializeField]
    GameObject lockObj;

    bool open;
    public bool Open {
        // Setting Open to true also makes the item ready at once, and false makes it not ready,
        // because the setter writes isHasHellFire as well as the lock overlay.
        set {
            open = value;
            lockObj.SetActive(!value);
            isHasHellFire = value;
        }
        get {
            return open;
        }
    }
    void Start()
    {
        // Reset clears the selection marker and map hint first; Open then sets the lock and ready
        // state from the game setup.
        Reset();
        Open = GameSetup.openHellFire;
    }

    public GameObject CreateItem()
    {
        hellFireObj.SetActive(true);
        // The object gets the same active duration that the reload coroutine counts down, so both
        // stay at 5 seconds.
        hellFireObj.GetComponent<HellFireObj>().timeHellFire = timeHellFire;
        hellFireObj.GetComponent<HellFireObj>().onAction = () =>
        {
            ReloadHellFire(timeHellFire, timeReload);
        };
        return hellFireObj;
    }

    public void Select()
    {
        selectedObj.SetActive(true);
        Extension.map_Sub(this).HintHellFire(true);
    }

    public void Reset()
    {
        selectedObj.SetActive(false);
        Extension.map_Sub(this).HintHellFire(false);
    }

    public bool CanGet () {
        return Open && isHasHellFire;
    }
    public float zItemMove {
        get {
            return -2;
        }
    }

    public Camera cameraMoveObj {
        get {
            return CameraManager.GetCamera("ui");
        }
    }
    public int countTimes {
        get {
            return 1;
        }
    }

    float timeHellFire {
        get {
            return 5f;
        }
    }
    float timeReload {
        get {
            return 40f;
        }
    }

    /* RELOAD HELL FIRE */

    Coroutine reloadHellFireControl;
    public void ResetHellFire()
    {
        // Stopping the coroutine freezes the bars mid-count, but the isHasHellFire setter below
        // then greys the icon and empties both bars.
        if(reloadHellFireControl != null)
            StopCoroutine(reloadHellFireControl);
        isHasHellFire = false;
    }
    public void ReloadHellFire(float timeHellFire, float timeReload)
    {
        // Each call starts a new coroutine and overwrites the handle, so only the latest one can
        // be stopped by ResetHellFire.
        reloadHellFireControl = StartCoroutine(ReloadHellFireControl(timeHellFire, timeReload));
    }

    [SerializeField]
    Renderer iconRenderer;
    [SerializeField]
    Renderer renderCountTimeHellFire, renderCountTimeReload;
    bool hasHellFire;
    /// <summary>
    /// The setter rewrites all three shader values. Ready gives a full-color icon and a full active
    /// bar, not ready gives a grey icon and an empty active bar, and the reload bar is cleared
    /// either way.
    /// </summary>
    bool isHasHellFire {
        get {
            return hasHellFire;
        }
        set {
            iconRenderer.material.SetFloat("_EffectAmount", value ? 0 : 1);
            renderCountTimeReload.material.SetFloat("_Fillpercentage", 0f);
            renderCountTimeHellFire.material.SetFloat("_Fillpercentage", value ? 1 : 0);
            hasHellFire = value;
        }
    }
    IEnumerator ReloadHellFireControl(float timeHellFire, float timeReload)
    {
        isHasHellFire = false;
        // Overrides the grey icon that the setter just applied, so the icon stays in color while
        // the hell fire is active.
        iconRenderer.material.SetFloat("_EffectAmount", 0);
        renderCountTimeReload.material.SetFloat("_Fillpercentage", 0f);
        renderCountTimeHellFire.material.SetFloat("_Fillpercentage", 1);
        //Count Wait HellFire
        float t = timeHellFire;
        // The active bar drains from 1 toward 0. For example, at 5 seconds with a 0.02 second
        // frame it shows 1, 0.996, 0.992 and so on for about 250 frames.
        while (t > 0)
        {
            renderCountTimeHellFire.material.SetFloat("_Fillpercentage", t / timeHellFire);
            t -= Time.deltaTime;
            yield return null;
        }
        renderCountTimeHellFire.material.SetFloat("_Fillpercentage", 0);
        // The icon stays grey for the whole reload, until the setter marks the item ready again.
        iconRenderer.material.SetFloat("_EffectAmount", 1);

        //Count Reload
        t = 0;
        // The reload bar fills from 0 toward 1 over 40 seconds; only after the loop does the item
        // become ready.
        while (t < timeReload)
        {
            renderCountTimeReload.material.SetFloat("_Fillpercentage", t / timeReload);
            t += Time.deltaTime;
            yield return null;
        }
        isHasHellFire = true;
    }
}
