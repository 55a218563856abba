/*
 * Shows or hides the menu by setting the animator's Show flag.
 */
using UnityEngine;

public class UIMenu : MonoBehaviour {
    Animator anim;

    void Awake() {
        anim = GetComponent<Animator>();
    }

    public void ShowUI(bool show) {
        anim.SetBool("Show", show);
    }
}
