/*
 * Fills the map selection board for one map: it loads that map's MapDatabase from Resources by
 * name, shows the preview and title, then applies a level. The level property reads the saved
 * level in its getter. Its setter either highlights the chosen level and stores it, or shows the
 * unlock request when the level is locked.
 */
using language;
using TMPro;
using UIButton;
using UnityEngine;

public class BoardSelectMap_Setup : MonoBehaviour
{
    private int map;

    [SerializeField] private SpriteRenderer mapPreview;
    [SerializeField] private GameObject[] lockLevels;
    [SerializeField] private TextMeshPro titleText;
    [SerializeField] private TextMeshPro descriptionText;
    private Animator animatorDescription;
    private MapDatabase mapDatabase;
    [SerializeField] private GameObject[] starLevel;
    [SerializeField] private ButtonAvatar[] iconButtonSelectLevel;

    private void Awake()
    {
        animatorDescription = descriptionText.GetComponent<Animator>();
    }

    public void Setup(int map)
    {
        this.map = map;

        mapDatabase = Resources.Load<MapDatabase>("Map" + map);
        mapPreview.sprite = mapDatabase.mapPreview;
        titleText.text = mapDatabase.nameMap;

        for (int i = 0; i < lockLevels.Length; i++)
            lockLevels[i].SetActive(i != 0 && StaticData.GetStarOfMap(map, 1) == 0);

        // Assigning the saved level back through the setter refreshes the stars, buttons,
        // description and GameSetup; mapDatabase must already be loaded above.
        level = level;
        GameSetup.map = map;
    }

    public int level
    {
        get { return StaticData.GetLevelMap(map); }
        set
        {
            // Level 1 can always be chosen. The other levels need at least one star on level 1,
            // otherwise the lock message and animation play.
            if (value == 1 || StaticData.GetStarOfMap(map, 1) != 0)
            {
                for (int i = 0; i < starLevel.Length; i++)
                    starLevel[i].SetActive(i == value - 1);

                for (int i = 0; i < iconButtonSelectLevel.Length; i++)
                    iconButtonSelectLevel[i].SetSprite(i == value - 1 ? 1 : 0);

                starLevel[value - 1].GetComponent<BoardSelectMap_StarSetup>().Setup(value, map);

                GameSetup.level = value;
                StaticData.SetLevelMap(map, value);

                descriptionText.text = mapDatabase.description;

                AudioManager.PlaySoundStatic("BoardSelectMap_ClickChooseLevel");
            }
            else
            {
                descriptionText.text = LanguageManager.GetText("requestUnlockNormalMode");
                animatorDescription.Play("LiftOut");

                AudioManager.PlaySoundStatic("BoardSelectMap_ClickChooseLevelLock");
            }
        }
    }
}
