/*
 * Starts play by loading the GamePlay scene through LoadingManager.
 */
using UnityEngine;

public class BoardSelectMap_Handle : MonoBehaviour
{
    public void PlayGame()
    {
        LoadingManager.LoadScene("GamePlay");
    }
}
