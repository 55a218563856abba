/*
 * Shows a speech bubble with text, using one of three appear/disappear animation pairs chosen by
 * index. When OnContinue is called, the bubble closes and control returns through the stored
 * callback, and closeTalk records that it was told to close.
 */
using TMPro;
using UnityEngine;

public class CharacterTalk : MonoBehaviour
{
    [SerializeField]
    private Animator anim;
    [SerializeField]
    private TextMeshPro describeText;

    private int index;
    private System.Action onContinue;
    public bool closeTalk { get; set; }
    public void Talk(string describe, System.Action onContinue = null, int index = 0)
    {
        this.index = index;
        // Turning the object off and on restarts it even when it is already showing, so the appear
        // animation replays.
        gameObject.SetActive(false);
        gameObject.SetActive(true);
        string stateName = string.Empty;
        if (this.index == 0)
        {
            stateName = "apear";
        }
        else if (this.index == 1)
        {
            stateName = "apear1";
        }
        else if (this.index == 2)
        {
            stateName = "apear2";
        }
        // An index other than 0, 1 or 2 leaves stateName empty, and that empty name is what Play
        // receives.
        anim.Play(stateName);
        describeText.text = describe;
        this.onContinue = onContinue;
        closeTalk = false;
    }
    public void OnContinue()
    {
        // Off runs before the callback, so a callback that calls Talk again reopens the bubble
        // after this one was closed.
        Off();
        if (onContinue != null)
        {
            onContinue();
        }
    }
    public void Off()
    {
        // The disappear animation plays only while the object is active, but closeTalk is set
        // either way.
        if (gameObject.activeSelf)
        {
            string stateName = string.Empty;
            if (index == 0)
            {
                stateName = "disapear";
            }
            else if (index == 1)
            {
                stateName = "disapear1";
            }
            else if (index == 2)
            {
                stateName = "disapear2";
            }
            anim.Play(stateName);
        }
        closeTalk = true;
    }
}
