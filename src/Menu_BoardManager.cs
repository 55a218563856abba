/*
 * Entry points for menu panels. Each Open method activates one board and plays that board's sound
 * by name. Opening the map board also hides every menu button and passes the chosen map to
 * BoardSelectMap_Control. The wiki is opened through Board.Open instead of SetActive. Instance
 * refers to the manager that ran Awake most recently.
 */
using UnityEngine;
using ValnoTec;

public class Menu_BoardManager : MonoBehaviour {
    public static Menu_BoardManager Instance = null;
    [SerializeField]
    private GameObject boardHero;
    [SerializeField]
    private GameObject boardSettings;
    [SerializeField]
    private GameObject boardSelectMap;
    [SerializeField]
    private GameObject[] buttons;
    [SerializeField]
    private GameObject boardShop;
    [SerializeField]
    private GameObject boardTower;
    [SerializeField]
    private Board boardWiki;

    void Awake() {
        Instance = this;
    }
    public void OpenBoardHero() {
        boardHero.SetActive(true);
        AudioManager.PlaySoundStatic("BoardHero_SoundBoard");
    }

    public void OpenBoardSettings() {
        boardSettings.SetActive(true);
        AudioManager.PlaySoundStatic("BoardSettings_SoundBoard");
    }

    public void OpenBoardSelectMap(int map) {
        // The buttons are hidden before the map board is shown, so only the board stays visible.
        for (int i = 0; i < buttons.Length; i++) {
            buttons[i].SetActive(false);
        }
        boardSelectMap.SetActive(true);
        boardSelectMap.GetComponent<BoardSelectMap_Control>().SelectMap(map);
        AudioManager.PlaySoundStatic("BoardSelectMap_SoundBoard");
    }

    public void OpenBoardShop() {
        boardShop.SetActive(true);
        AudioManager.PlaySoundStatic("BoardShop_SoundBoard");
    }

    public void OpenBoardTower() {
        boardTower.SetActive(true);
        AudioManager.PlaySoundStatic("BoardTower_SoundBoard");
    }

    public void OpenBoardWiki() {
        AudioManager.PlaySoundStatic("BoardWiki_SoundBoard");
        // Opened with no callback, unlike the processing board in MenuManager.
        boardWiki.Open(null);
    }
}
