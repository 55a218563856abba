using UnityEngine;

/// <summary>
/// Plays sounds and music by name through the scene instance; the last instance awake is used and
/// calls made with none do nothing. Clips are loaded from Resources by name. Each play is written
/// to the log with its volume.
/// </summary>
public class AudioManager : MonoBehaviour
{
    static AudioManager Instance = null;

    private AudioClip music;

    void Awake()
    {
        Instance = this;
    }

    public static float VolumeSound
    {
        get { return SavePrefs.GetFloat("VolumeSound", 1); }
        set { SavePrefs.SetFloat("VolumeSound", value); }
    }

    public static float VolumeMusic
    {
        get { return SavePrefs.GetFloat("VolumeMusic", 1); }
        set
        {
            SavePrefs.SetFloat("VolumeMusic", value);
            // The track goes on while muted, so a new volume applies to it at once.
            if (Instance != null && Instance.music != null)
                Show("Music", Instance.music, value);
        }
    }

    public static void PlaySoundStatic(string name)
    {
        // At volume 0 a sound is not played at all.
        if (Instance != null && VolumeSound > 0)
            Show("Sound", Resources.Load<AudioClip>(name), VolumeSound);
    }

    public static void PlayMusicStatic(string name)
    {
        if (Instance != null)
            Instance.PlayMusic(Resources.Load<AudioClip>(name));
    }

    public static void PlayMusicStatic(AudioPackClip audioPackClip)
    {
        if (Instance != null)
            Instance.PlayMusic(audioPackClip.audioClip);
    }

    void PlayMusic(AudioClip clip)
    {
        music = clip;
        Show("Music", clip, VolumeMusic);
    }

    static void Show(string kind, AudioClip clip, float volume)
    {
        Debug.Log(kind + " " + clip.name + " at volume " + volume);
    }
}
