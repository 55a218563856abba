/*
 * Backs the main settings board: sound and music toggles, plus buttons that open other boards or
 * external links. Sound and music count as on only when the AudioManager volume is exactly 1. The
 * setters write 1 or 0 and show the matching mute icon. Link buttons go through BoardConfirm with
 * localized prompt text and open the URL only when the player confirms.
 */
using language;
using UIButton;
using UnityEngine;

public class BoardSettings : MonoBehaviour
{
    [SerializeField] private BoardConfirm boardConfirm;
    [SerializeField] private BoardNotice boardNotice;
    [SerializeField] private GameObject muteSound;
    [SerializeField] private GameObject muteMusic;
    [SerializeField] private BoardProfile boardProfile;
    [SerializeField] private GameObject boardLanguage;
    [SerializeField] private GameObject boardNoticeFeedback;

    void Start()
    {
        // Assigning each property to itself brings the mute icons in line with the stored volumes
        // when the board starts.
        EnabledSound = EnabledSound;
        EnabledMusic = EnabledMusic;
    }

    #region Sound
    bool EnabledSound
    {
        get
        {
            // Any volume other than exactly 1, including a fraction, reads as off, so toggling
            // from that value sets full volume.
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
            AudioManager.VolumeMusic = value == true ? 1 : 0;
            muteMusic.SetActive(!value);
        }
    }

    public void ChangeMusic()
    {
        EnabledMusic = !EnabledMusic;
    }
    #endregion

    #region Other
    public void GoToFacebook()
    {
        // Declining the Facebook prompt shows a follow-up notice rather than just closing.
        boardConfirm.Confirm(GetText("facebookRequest"), () => { Application.OpenURL(StaticData.linkFB); }, ()=> {

            boardNotice.ShowInfo(GetText("facebookRequest2"));
        });
    }

    public void GoToBackup()
    {
        boardProfile.ShowBoard();

        AudioManager.PlaySoundStatic("BoardTower_SoundBoard");
    }

    public void GoToMoregame()
    {
        boardConfirm.Confirm(GetText("moregameRequest"), () => { Application.OpenURL(StaticData.linkMoreGame); }, null);
    }

    public void GoToLanguage()
    {
        boardLanguage.SetActive(true);
    }

    public void Rate()
    {
        boardConfirm.Confirm(GetText("rateRequest"), () => { Application.OpenURL(StaticData.linkGame); }, null);
    }

    public void Contact()
    {
        boardNoticeFeedback.SetActive(true);
    }

    string GetText(string key)
    {
        return LanguageManager.GetText(key);
    }
    #endregion

}
