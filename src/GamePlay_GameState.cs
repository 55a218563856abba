/*
 * Stores the match state and speed and turns both into Time.timeScale by multiplying the speed by
 * a factor for each state. Every state change also shows or hides the HUD and the tower upgrade
 * circle. Camera dragging is allowed only while the state is playing.
 */
using UnityEngine;
using upgradeTowerInGame;

public class GamePlay_GameState : MonoBehaviour
{
    [SerializeField]
    private CircleUpgradeTower_Setup circleUpgradeTower_Setup; 

    private GamePlay_Control gamePlay_Control;

    public enum GameState
    {
        playing, pause, endGame, free
    }
    /// <summary>
    /// The field starts as playing, the first enum value, but the setter's side effects do not run
    /// until something assigns a state.
    /// </summary>
    GameState gS;

    public GameState gameState
    {
        get
        {
            return gS;
        }
        set
        {
            gS = value;
            gamePlay_Control.ShowUI(value == GameState.playing);
            circleUpgradeTower_Setup.Open(value == GameState.playing);
            ReloadTimeScale();
        }
    }

    float speed = 1f;
    /// <summary>
    /// Indexed by the order of the enum: playing and free run at speedGame, while pause and endGame
    /// stop time. Adding or reordering enum values needs matching entries here.
    /// </summary>
    float[] timeScaleState = new float[] { 1f, 0, 0, 1f };
    public float speedGame
    {
        get
        {
            return speed;
        }
        set
        {
            speed = value;
            ReloadTimeScale();
        }
    }
    void ReloadTimeScale()
    {
        Time.timeScale = timeScale;
    }
    float timeScale
    {
        get
        {
            // Example: speed 2 gives a scale of 2 while playing and 0 while paused.
            return speed * timeScaleState[(int)gameState];
        }
    }
    private void Awake()
    {
        gamePlay_Control = GetComponent<GamePlay_Control>();
    }
    private void Start()
    {
        mainCamera.Camera_Sub.Instance.AddEventDragScreen(delegate
        {
            return gameState == GameState.playing;
        });
    }
}
