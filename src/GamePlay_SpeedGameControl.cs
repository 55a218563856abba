/*
 * Toggles game speed between 1 and 2 from a button, writing each value to
 * GamePlay_Control.speedGame and switching the button sprite to match.
 */
using UnityEngine;

public class GamePlay_SpeedGameControl : MonoBehaviour
{
    [SerializeField]
    UIButton.ButtonAvatar buttonSpeed;
    GamePlay_Control gamePlay_Control;
    void Awake()
    {
        gamePlay_Control = GetComponent<GamePlay_Control>();
    }

    void Start()
    {
        speed = 1;
    }

    #region PROPERTY
    float currentSpeed;
    float speed {
        set {
            currentSpeed = value;
            gamePlay_Control.speedGame = value;
            // Sprite 0 means normal speed and sprite 1 means fast.
            buttonSpeed.SetSprite(speed == 1 ? 0 : 1);
        }
        get { return currentSpeed; }
    }
    #endregion

    public void ChangeSpeed()
    {
        // Subtracting from 3 flips 1 to 2 and 2 to 1.
        speed = 3 - speed;
    }
}
