/*
 * Plays background tracks one after another in random order until the match reaches endGame. Each
 * next track starts one second before the current one ends, timed in real seconds, so pausing and
 * speed changes do not shift the schedule.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GamePlay_MusicBG : MonoBehaviour
{
    [SerializeField]
    private AudioPackClip[] sounds;
    private GamePlay_Control gamePlay_Control;
    private void Awake()
    {
        gamePlay_Control = GetComponent<GamePlay_Control>();
    }
    List<AudioPackClip> listAudioPackClip = new List<AudioPackClip>();

    AudioPackClip audioPackClipSave;
    [HideInInspector]
    public bool canPlay = true;
    private void Start()
    {
        StartCoroutine(PlaySoundControl());
    }
    IEnumerator PlaySoundControl()
    {
        // Waits one frame and then for canPlay, so other code can hold the music back before the
        // playlist starts.
        yield return new WaitForEndOfFrame();
        yield return new WaitUntil(() => canPlay);
        listAudioPackClip.AddRange(sounds); 
        while (gamePlay_Control.gameState != GamePlay_GameState.GameState.endGame)
        {
            // The last played track is held out of the list, so the same track never plays twice
            // in a row, unless it is the only one.
            var audioPackClip = listAudioPackClip.Count > 0 ? listAudioPackClip[Random.Range(0, listAudioPackClip.Count)] : audioPackClipSave;
            if (audioPackClipSave != null)
            {
                listAudioPackClip.Add(audioPackClipSave);
            }
            audioPackClipSave = audioPackClip;
            listAudioPackClip.Remove(audioPackClip);
            AudioManager.PlayMusicStatic(audioPackClip);
            // For example, a 60-second clip waits 59 real seconds. The endGame check runs only
            // between tracks, so the loop stops at the next track boundary.
            yield return new WaitForSecondsRealtime(audioPackClip.audioClip.length - 1);
        }
    }
}
