/*
 * Runs a loading overlay through a scene change. LoadScene shows it, plays its Close animation in
 * unscaled time and requests sounds from AudioManager. Load starts loading the scene but holds
 * back activation until AllowLoadScene, and OpenComplete hides the overlay.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using TMPro;

public class LoadingScene : MonoBehaviour
{
    Animator anim = default;
    string sceneName = default;
    AsyncOperation asyncOperation = default;
    void Awake()
    {
        anim = GetComponent<Animator>();
    }

    public void LoadScene(string sceneName)
    {
        gameObject.SetActive(true);
        this.sceneName = sceneName;
        anim.updateMode = AnimatorUpdateMode.UnscaledTime;
        anim.Play("Close");
        AudioManager.PlaySoundStatic("LoadingClose");
        AudioManager.PlayMusicStatic("LoadingMusic");
    }
    void Load()
    {
        // Load must run before AllowLoadScene, which reads asyncOperation.
        asyncOperation = SceneManager.LoadSceneAsync(sceneName);
        asyncOperation.allowSceneActivation = false;
    }
    void AllowLoadScene()
    {
        Time.timeScale = 1;
        asyncOperation.allowSceneActivation = true;
    }
    void OpenComplete()
    {
        gameObject.SetActive(false);
    }
    void OnOpen()
    {
        AudioManager.PlaySoundStatic("LoadingOpen");
    }
}
