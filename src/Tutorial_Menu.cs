/*
 * Runs the menu tutorial when the current map is 2 and the saved OldMapCurrent is lower. It hides
 * the menu UI, disables every listed collider, waits 6 seconds and shows a talk. It then enables
 * only the map 2 target with a hand hint. When the map selection board becomes active, it restores
 * the UI and colliders.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using map;
public class Tutorial_Menu : MonoBehaviour
{
    [SerializeField] private CharacterTalk girlTalk = null;
    [SerializeField] private Hand hand = null;
    [SerializeField] private UIMenu uIMenu = null;
    [SerializeField] private GameObject targetMap2 = null, boardSelectMap;
    [SerializeField] private List<GameObject> listObjectActive = new List<GameObject>();

    private void Awake()
    {
        int oldMapCurrent = SavePrefs.GetInt("OldMapCurrent",0);
        int mapCurrent = StaticData.mapCurrent;

        if (mapCurrent == 2 && oldMapCurrent < mapCurrent)
        {
            StartCoroutine(Action());
        }
    }
    IEnumerator Action()
    {
        // Waits for the end of the first frame before hiding the UI.
        yield return new WaitForEndOfFrame();
        uIMenu.ShowUI(false);
        // revert false with null disables every listed collider.
        ActiveObject(null, false);
        yield return new WaitForSeconds(6);
        girlTalk.Talk(language.LanguageManager.GetText("girlTalkMenuMap2"), null, 0);
        yield return new WaitUntil(() => girlTalk.closeTalk);
        // Only the map 2 target stays clickable.
        ActiveObject(targetMap2, false);
        hand.Hint(ChangeToPosUI(targetMap2.transform.position));
        yield return new WaitUntil(() => boardSelectMap.activeSelf);
        hand.Off();
        uIMenu.ShowUI(true);
        ActiveObject(null, true);

    }
    Vector3 ChangeToPosUI(Vector3 pos)
    {
        // Maps a main-camera world point into the board camera's world space for the hand.
        return CameraManager.GetCamera("board").ScreenToWorldPoint(CameraManager.GetCamera("main").WorldToScreenPoint(pos));
    }
    /// <summary>
    /// Enables only obj's collider, or with revert all except obj's; each listed object needs a
    /// Collider2D.
    /// </summary>
    void ActiveObject(GameObject obj, bool revert = false)
    {
        for (int i = 0; i < listObjectActive.Count; i++)
        {
            bool active = listObjectActive[i] == obj;
            if (revert)
            {
                active = !active;
            }
            listObjectActive[i].GetComponent<Collider2D>().enabled = active;
        }
    }
}
