/*
 * World-map controller that switches between a single selected world and a zoomed-out selection
 * mode. Entering selection hides the menu, closes the current world's mask, and zooms the camera
 * out to 1.5 times its starting size. Leaving reverses each of these. Scrolling is allowed only in
 * selection mode while no zoom is running. Each time the scroll view centres, OnCenter updates the
 * title and highlight. Tapping a centred open world picks it; tapping any other world scrolls to
 * it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using ValnoTec;
using TMPro;

public class WorldMap : MonoBehaviour {
    [SerializeField]
    ScrollView scrollViewMap;
    [SerializeField]
    Camera cameraMap;
    [SerializeField]
    UIMenu uiMenu;
    [SerializeField]
    GameObject viewPort;
    float size;
    [SerializeField]
    World world;
    [SerializeField]
    World[] allWorlds;

    bool isSelect = false;
    bool isAction = false;
    Coroutine changeSizeCamera = null;

    [SerializeField]
    BoardNotice notice;
    [SerializeField]
    TextMeshPro titleWorldText;
    [SerializeField]
    GameObject node;
    [SerializeField]
    GameObject selectedWorld;
    [SerializeField]
    Transform[] posSelectedWorld;

    Vector3 posCenter;

    void Start() {
        // The scroll view moves only while selecting and while no zoom coroutine runs.
        scrollViewMap.condition += () => {
            return isSelectWorld && !isAction;
        };
        size = cameraMap.orthographicSize;
        // Runs the setter, so on start the menu shows, the world opens, the close sound plays and
        // the camera settles at its base size.
        isSelectWorld = false;
        scrollViewMap.onLookCenter += OnCenter;
        // Fills the title and highlight for the world at x = 0 before any scroll has happened.
        OnCenter(Vector3.zero);
    }

    public bool isSelectWorld {
        get {
            return isSelect;
        }
        set {
            isSelect = value;
            uiMenu.ShowUI(!value);
            world.OpenWorld(!value);
            // Stops a zoom that is still running, so two coroutines never drive the camera at
            // once.
            if (changeSizeCamera != null) StopCoroutine(changeSizeCamera);
            changeSizeCamera = StartCoroutine(ChangeSizeCamera(value ? size * 1.5f : size));
            node.SetActive(value);
            AudioManager.PlaySoundStatic(value ? "OpenWorldMap" : "CloseWorldMap");
        }
    }

    IEnumerator ChangeSizeCamera(float size) {
        // isAction blocks SelectWorld and scrolling until the zoom ends. The view is also scrolled
        // back to centre the current world.
        isAction = true;
        float speed = 10.0f;
        Vector3 pos = viewPort.transform.localPosition;
        pos.x = -world.transform.localPosition.x;
        scrollViewMap.MoveToPosition(pos, speed / 2.0f, 0.0f);
        while (cameraMap.orthographicSize != size) {
            cameraMap.orthographicSize = Mathf.MoveTowards(cameraMap.orthographicSize, size, speed * Time.deltaTime);
            // Speed starts at 10 units per second and drops by 0.1 each frame down to 1, so the
            // zoom slows as it goes. MoveTowards lands exactly on the target, which ends the loop.
            speed -= 0.1f;
            speed = Mathf.Max(speed, 1.0f);
            yield return null;
        }
        cameraMap.orthographicSize = size;
        isAction = false;
    }
    public void SelectWorld(World world) {
        if (!isAction) {
            // A world counts as centred when the view's x is the negative of its local x; anything
            // else is only scrolled into place.
            if (posCenter.x == -world.transform.localPosition.x) {
                if (world.Open) {
                    this.world = world;
                    // Leaving selection mode zooms back in on the world just chosen.
                    isSelectWorld = false;
                } else {
                    notice.ShowInfo("COMING SOON");
                }
            } else {
                Vector3 posWorld = viewPort.transform.localPosition;
                posWorld.x = -world.transform.localPosition.x;
                scrollViewMap.MoveToPosition(posWorld, 5.0f, 0.0f);
            }
        }
    }

    void OnCenter(Vector3 pos) {
        posCenter = pos;
        // The index comes from the centre position: x = -51.04 gives -2, so the index is 2. It
        // must stay within allWorlds and posSelectedWorld.
        int indexAbs = Mathf.Abs(Mathf.RoundToInt(pos.x / 25.52f));
        titleWorldText.text = allWorlds[indexAbs].TitleMap;
        titleWorldText.GetComponent<Animator>().Play("LiftOut");
        selectedWorld.transform.position = posSelectedWorld[indexAbs].position + new Vector3(0, 0, -0.001f);
        // The highlight still moves while inactive, but it animates only when visible.
        if (selectedWorld.activeInHierarchy) {
            selectedWorld.GetComponent<Animator>().Play("LiftOut");
        }
    }
}
