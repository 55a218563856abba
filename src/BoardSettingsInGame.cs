/*
 * In-game settings board. Replay and back-to-map run only after the player confirms through
 * BoardConfirm, and then call the gamePlay_Control extension. The sound and music toggles treat a
 * volume of exactly 1 as on.
 */
using language;
using UnityEngine;

public class BoardSettingsInGame : MonoBehaviour
{
    [SerializeField] private BoardConfirm boardConfirm;
    [SerializeField] private GameObject muteSound;
    [SerializeField] private GameObject muteMusic;


    public void Replay()
    {
        boardConfirm.Confirm(LanguageManager.GetText("replayRequest"), () => this.gamePlay_Control().Replay(), null);
    }

    public void BackToMap()
    {
        boardConfirm.Confirm(LanguageManager.GetText("homeRequest"), () => this.gamePlay_Control().BackToMap(), null);
    }

    void Start()
    {
        // Self-assignment refreshes the mute icons from the stored volumes on start.
        EnabledSound = EnabledSound;
        EnabledMusic = EnabledMusic;
    }

    #region Sound
    bool EnabledSound
    {
        get
        {
            return AudioManager.VolumeSound == 1;
        }
        set
        {
            AudioManager.VolumeSound = value == true ? 1 : 0;
            muteSound.SetActive(!value);
        }
    }

    public void ChangeSound()
    {
        EnabledSound = !EnabledSound;
    }
    #endregion

    #region Music
    bool EnabledMusic
    {
        get
        {
            return AudioManager.VolumeMusic == 1;
        }
        set
        {
            // Only 0 or 1 is ever written, so any earlier partial volume is replaced.
            AudioManager.VolumeMusic = value == true ? 1 : 0;
            muteMusic.SetActive(!value);
        }
    }

    public void ChangeMusic()
    {
        EnabledMusic = !EnabledMusic;
    }
    #endregion
}
