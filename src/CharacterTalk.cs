using TMPro;
using UnityEngine;

/// <summary>
/// Tutorial speech bubble with three appear and disappear animation variants chosen by index.
/// </summary>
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
        // Turning it off then on restarts it even if it was showing.
        gameObject.SetActive(false);
        gameObject.SetActive(true);
        string s = string.Empty;
        // An index other than 0, 1 or 2 plays an empty state name.
        if (this.index == 0)
        {
            s = "apear";
        }
        else if (this.index == 1)
        {
            s = "apear1";
        }
        else if (this.index == 2)
        {
            s = "apear2";
        }
        anim.Play(s);
        describeText.text = describe;
        this.onContinue = onContinue;
        closeTalk = false;
    }
    public void OnContinue()
    {
        Off();
        if (onContinue != null)
        {
            onContinue();
        }
    }
    public void Off()
    {
        // An inactive bubble skips the animation but is still marked closed.
        if (gameObject.activeSelf)
        {
            string s = string.Empty;
            if (index == 0)
            {
                s = "disapear";
            }
            else if (index == 1)
            {
                s = "disapear1";
            }
            else if (index == 2)
            {
                s = "disapear2";
            }
            anim.Play(s);
        }
        closeTalk = true;
    }
}
