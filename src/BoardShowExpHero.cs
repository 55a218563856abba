/*
 * Animates the hero experience gained after a match, then goes on to the map or a replay. Callers
 * set levelOld and expExtraOld to the values from before the match. ShowControl then fills the bar
 * level by level from those values up to the saved level and extra exp. If no hero is open, Show
 * skips the board and continues at once.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class BoardShowExpHero : MonoBehaviour
{
    [SerializeField] private SpriteRenderer icon;
    [SerializeField] private TextMeshPro nameText;
    [SerializeField] private TextMeshPro levelText;
    [SerializeField] private TextMeshPro expCurrentText;
    [SerializeField] private GameObject expBar;

    bool backToMap;

    public int levelOld { get; set; }
    public int expExtraOld { get; set; }

    public void Show(bool backToMap)
    {
        this.backToMap = backToMap;

        if (GameSetup.openHero)
        {
            AudioManager.PlaySoundStatic("BoardShowExpHero_SoundBoard");

            gameObject.SetActive(true);

            HeroDatabase heroDatabase = Resources.Load<HeroDatabase>(GameSetup.heroUsed.ToString());

            icon.sprite = heroDatabase.largeIconHero;
            nameText.text = heroDatabase.nameHero;

            StartCoroutine(ShowControl(heroDatabase.typeHero));
        }
        else
        {
            OnClickContinue();
        }
    }

    IEnumerator ShowControl(hero.TypeHero typeHero)
    {
        int level = StaticData.GetLevelHero(typeHero);
        int expExtra = StaticData.GetExpExtra(typeHero);

        int exp = expExtraOld;
        int expLevel = 0;

        int jump = 0;

        levelText.text = levelOld.ToString();

        yield return new WaitForSecondsRealtime(0.5f);

        while (levelOld < level)
        {
            expLevel = StaticData.GetExpForLevel(typeHero, levelOld);

            // Each step adds one fiftieth of the level's requirement, so a bar fills in about 50
            // frames; for example, 1000 exp gives steps of 20.
            jump = expLevel / 50;

            while (exp < expLevel)
            {
                exp += jump;

                SetExpLevel(exp, expLevel);

                AudioManager.PlaySoundStatic("BoardShowExpHero_CountExp");

                yield return null;
            }

            // Exp past the threshold is discarded, so each new level starts counting from 0.
            exp = 0;
            SetExpLevel(exp, expLevel);
            levelOld++;

            levelText.text = levelOld.ToString();
        }

        expLevel = StaticData.GetExpForLevel(typeHero, level);

        while (exp < expExtra)
        {
            exp += expLevel / 50;

            SetExpLevel(exp, expLevel);

            AudioManager.PlaySoundStatic("BoardShowExpHero_CountExp");

            yield return null;
        }

        // Steps can overshoot expExtra, so the exact saved value is written at the end.
        expCurrentText.text = expExtra + "/" + expLevel;
    }

    void SetExpLevel(int current, int max)
    {
        expCurrentText.text = current + "/" + max;
        // The bar's x scale is current divided by max; 150/300 gives 0.5.
        expBar.transform.localScale = new Vector3(current * 1f / max, 1, 1);
    }

    public void OnClickContinue()
    {
        if (backToMap)
            this.gamePlay_Control().BackToMap();
        else
            this.gamePlay_Control().Replay();
    }
}
