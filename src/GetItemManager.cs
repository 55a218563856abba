/*
 * Toggles an item panel open or closed through the Animator's Open bool, and swaps the button
 * sprite to match.
 */
using UnityEngine;
using UIButton;

public class GetItemManager : MonoBehaviour
{
    [SerializeField]
    ButtonAvatar buttonShowItem;

    bool open;
    bool Open {
        get { return open; }
        set {
            open = value;
            buttonShowItem.SetSprite(value ? 0 : 1);
        }
    }
    Animator anim;
    void Awake()
    {
        anim = GetComponent<Animator>();
    }
    void Start()
    {
        // open starts false, so this first swap opens the panel.
        SwapOpenItem();
    }

    public void SwapOpenItem()
    {
        Open = !Open;
        OpenItem(Open);
    }

    void OpenItem(bool open)
    {
        anim.SetBool("Open", open);
    }
}
