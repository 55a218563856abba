/*
 * Shows a panel by activating its object and hides it by playing the "Close" clip, whose Off event
 * then deactivates it. The OnOpen animation event runs whatever callback the last Open call
 * stored.
 */
using System;
using UnityEngine;

public class Board : MonoBehaviour
{
    private bool open;
    private Animation anim;

    private Action onOpen;

    #region Auto Run  
    public bool isOpen { get { return open; } }
    private void Awake()
    {
        anim = GetComponent<Animation>();
    }
    #endregion

    public void Open(Action onOpen = null)
    {
        this.onOpen = onOpen;
        open = true;
        gameObject.SetActive(true);
    }
    public void Close()
    {
        // open is cleared before the clip plays, so isOpen already reads false while the closing
        // animation runs.
        open = false;
        anim.Play("Close");
        AudioManager.PlaySoundStatic("Board_CloseBoard");
    }

    //Animation
    private void Off()
    {
        gameObject.SetActive(false);
    }

    //Animation Event
    private void OnOpen()
    {
        if (onOpen != null)
            onOpen.Invoke();
    }
}
