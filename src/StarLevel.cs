/*
 * Star badge for one difficulty level of a map. It is shown only for the highest level that has
 * stars, and it animates any stars gained since the last time it was shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StarLevel : MonoBehaviour {
    [SerializeField]
    int level;
    [SerializeField]
    GameObject[] stars;
    public void Setup(int map) {
        int countStar = StaticData.GetStarOfMap(map, level);
        int countStarExtra1 = StaticData.GetStarOfMap(map, level + 1);
        int countStarExtra2 = StaticData.GetStarOfMap(map, level + 2);
        // Shown when this level has stars, or when it is level 1 and the map is already passed.
        // Both of the next two levels must also have none, so only the top earned badge appears.
        bool check = ((countStar > 0) || (level == 1 && StaticData.mapCurrent > map)) && countStarExtra1 == 0 && countStarExtra2 == 0;
        gameObject.SetActive(check);
        if (check) {
            StartCoroutine(SetupControl(countStar, map));
        }
    }
    IEnumerator SetupControl(int countStar, int map) {
        // The stored count is replaced right away, so the reveal plays only once per gain.
        int countOldStar = SavePrefs.GetInt("OldStarsOfMap" + map + "Level" + level, 0);
        SavePrefs.SetInt("OldStarsOfMap" + map + "Level" + level, countStar);
        for (int i = 0; i < stars.Length; i++) {
            stars[i].SetActive(i < countOldStar);
            stars[i].GetComponent<Animator>().enabled = false;
        }

        // Example: old 1 and new 3 shows star 0 at once, star 1 after 2s, and star 2 0.2s later.
        // The stars array must hold at least countStar entries.
        if (countStar > countOldStar) {
            yield return new WaitForSeconds(2.0f);
            for (int i = countOldStar; i < countStar; i++) {
                stars[i].SetActive(true);
                stars[i].GetComponent<Animator>().enabled = true;
                AudioManager.PlaySoundStatic("OpenStar");
                yield return new WaitForSeconds(0.2f);
            }
        }
    }
}
