/*
 * Runs the match as a single front component. Awake points the static Instance at itself and
 * fetches six sibling components from the same GameObject, and most members just forward to one of
 * them. Health and money writes pass through here first, so the HUD can react with a warning or a
 * hint before the value is stored in GamePlay_Data, which then notifies its listeners. Game state
 * and speed are stored in GamePlay_GameState, which turns them into Time.timeScale. A loss is
 * started only once, guarded by the endGame flag it shares with GamePlay_EndGame, and a win is
 * handed off to that component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using upgradeTowerInGame;

/* 
 * Quản lý toàn bộ logic trận đấu
 * 
 */

public class GamePlay_Control : MonoBehaviour
{
    /// <summary>
    /// Set in Awake with no check for an existing instance, so a later GamePlay_Control overwrites
    /// it.
    /// </summary>
    public static GamePlay_Control Instance = null;

    private GamePlay_GameState gamePlay_GameState;
    private GamePlay_HandleBoard gamePlay_HandleBoard;
    private GamePlay_Display gamePlay_Display;
    private GamePlay_Data gamePlay_Data;
    private GamePlay_EndGame gamePlay_EndGame;
    private GamePlay_SpawnEnemy gamePlay_SpawnEnemy;

    private void Awake()
    {
        Instance = this;
        // The siblings are looked up in Awake so they are ready before Init runs from Start. A
        // component missing from the GameObject leaves its field null, and the members that
        // forward to it fail.
        gamePlay_GameState = GetComponent<GamePlay_GameState>();
        gamePlay_HandleBoard = GetComponent<GamePlay_HandleBoard>();
        gamePlay_Display = GetComponent<GamePlay_Display>();
        gamePlay_Data = GetComponent<GamePlay_Data>();
        gamePlay_EndGame = GetComponent<GamePlay_EndGame>();
        gamePlay_SpawnEnemy = GetComponent<GamePlay_SpawnEnemy>();
    }

    void Start()
    {
        Init();
    }
    //Init
    public void Init()
    {
        // MaxHealthy is set before Healthy so any health listener already sees the cap. Using the
        // setters also refreshes the HUD texts. The first Healthy write compares against the
        // data's default of 0, so no warning shows at start. If GameSetup.Healthy is 0, though,
        // the match is lost at once.
        MaxHealthy = GameSetup.Healthy;
        Healthy = MaxHealthy;
        Money = GameSetup.Money;
    }

    //Healthy
    //--------------------------------------------------
    public int Healthy
    {
        get
        {
            return gamePlay_Data.Healthy;
        }
        set
        {
            // Negative health is clamped to 0. For example, 2 health minus 5 damage stores 0 and
            // calls LoseGame, and the endGame guard makes any later hits at 0 harmless. The Sos
            // check compares against the old stored value, so it must run before the store below.
            // Healing, or writing an equal value, shows no warning.
            value = Mathf.Max(value, 0);
            if (value == 0)
            {
                LoseGame();
            }
            if (value < Healthy)
            {
                gamePlay_Display.Sos();
            }
            gamePlay_Display.DisplayHealthy(value);
            gamePlay_Data.Healthy = value;
        }
    }
    public int MaxHealthy
    {
        get
        {
            return gamePlay_Data.MaxHealthy;
        }
        set
        {
            gamePlay_Data.MaxHealthy = value;
        }
    }
    //Money
    //--------------------------------------------------
    public int Money
    {
        get
        {
            return gamePlay_Data.Money;
        }
        set
        {
            // The hint animation plays only on a gain, checked against the old value before it is
            // overwritten. Spending only updates the text, and unlike health, no lower bound is
            // applied.
            if (value > Money)
            {
                gamePlay_Display.HintMoney();
            }
            gamePlay_Display.DisplayMoney(value);
            gamePlay_Data.Money = value;
        }
    }

    //Spawn Enemies
    public GameObject CreateEnemy(int enemyIndex)
    {
        return gamePlay_SpawnEnemy.CreateEnemy(enemyIndex);
    }
    public int countAllEnemiesInMap
    {
        get
        {
            return gamePlay_SpawnEnemy.countAllEnemiesInMap;
        }
        set
        {
            gamePlay_SpawnEnemy.countAllEnemiesInMap = value;
        }
    }
    //--------------------------------------------------
    //Pause Resume Replay
    //--------------------------------------------------
    public void PauseGame()
    {
        // Free keeps time running at the current speed while the settings board opens, though it
        // already hides the HUD. Only when the board calls back does the state switch to pause,
        // which scales time to 0.
        gameState = GamePlay_GameState.GameState.free;

        gamePlay_HandleBoard.OpenBoardSettings(true, delegate
        {
            gameState = GamePlay_GameState.GameState.pause;
        });
    }
    public void ResumeGame()
    {
        // Playing restores the time scale to speedGame and shows the HUD again before the settings
        // board closes.
        gameState = GamePlay_GameState.GameState.playing;
        gamePlay_HandleBoard.OpenBoardSettings(false, null);
    }
    public void Replay()
    {
        // Passes the active scene's name to LoadingManager, so the same level loads again.
        LoadingManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void BackToMap()
    {
        LoadingManager.LoadScene("GameMenu");
    }
    //--------------------------------------------------
    //End Game
    //--------------------------------------------------
    public void LoseGame()
    {
        // The flag is shared with WinGame, so whichever result comes first is the one that runs
        // and the other call is ignored.
        if (!gamePlay_EndGame.endGame)
        {
            gamePlay_EndGame.endGame = true;
            gameState = GamePlay_GameState.GameState.free;
            // Speed is reset to 1 because Invoke counts its two seconds in scaled time, and a
            // fast-forward setting would otherwise shorten the delay before the lose board.
            speedGame = 1;

            Invoke("CallLose", 2);
        }
    }
    private void CallLose()
    {
        AudioManager.PlayMusicStatic("LoseGame");

        // The state becomes endGame only after the lose board has opened, and that state scales
        // time to 0.
        gamePlay_HandleBoard.OpenBoardLose(true, delegate
        {
            gameState = GamePlay_GameState.GameState.endGame;
        });
    }
    public void WinGame()
    {
        if (!gamePlay_EndGame.endGame)
        {
            gamePlay_EndGame.endGame = true;
            // The coroutine started there may wait on its own canCallWinGame flag before it grades
            // the result.
            gamePlay_EndGame.CallWinGame();
        }
    }
    //--------------------------------------------------
    //Game State
    //--------------------------------------------------
    public GamePlay_GameState.GameState gameState
    {
        get
        {
            return gamePlay_GameState.gameState;
        }
        set
        {
            gamePlay_GameState.gameState = value;
        }
    }
    public void OpenBoardWin(System.Action onOpen)
    {
        gamePlay_HandleBoard.OpenBoardWin(true, onOpen);
    }
    //--------------------------------------------------
    //Speed 
    //--------------------------------------------------
    public float speedGame
    {
        get
        {
            return gamePlay_GameState.speedGame;
        }
        set
        {
            gamePlay_GameState.speedGame = value;
        }
    }
    //--------------------------------------------------
    //Display
    //--------------------------------------------------
    public void DisplayWave(int index, int max)
    {
        gamePlay_Display.DisplayWave(index, max);
    }
    public void DisplayCountEnemies(int count, int max)
    {
        gamePlay_Display.DisplayCountEnemies(count, max);
    }
    public void HintNextWave()
    {
        gamePlay_Display.HintNextWave();
    }
    //-------------------------------------------------- 
    //Data
    //--------------------------------------------------
    public void AddEventOnChangeMoney(System.Action<int> action)
    {
        // Registering a listener calls it at once with the current amount, so a new subscriber
        // shows the right value without waiting for a change.
        gamePlay_Data.AddEventOnChangeMoney(action);
    }
    public void CallOnChangeMoney()
    {
        gamePlay_Data.CallOnChangeMoney();
    }
    public void AddEventOnChangeHealthy(System.Action<int> action)
    {
        gamePlay_Data.AddEventOnChangeHealthy(action);
    }
    
    //--------------------------------------------------
    //Show UI 
    //--------------------------------------------------
    public void ShowUI(bool show)
    {
        gamePlay_Display.ShowUI(show);
    }
    //--------------------------------------------------
}
