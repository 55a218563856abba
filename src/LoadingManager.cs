/*
 * Lets any code start a scene change through the static LoadScene. Awake must run first, since it
 * sets Instance and activates the LoadingScene overlay.
 */
using UnityEngine;

public class LoadingManager : MonoBehaviour
{
    [SerializeField] LoadingScene loadingScene = default;
    void Awake()
    {
        Instance = this;
        loadingScene.gameObject.SetActive(true);
    }
    static LoadingManager Instance = null;
    public static void LoadScene(string sceneName)
    {
        Instance.loadingScene.LoadScene(sceneName);
    }

}
