/*
 * One world on the world map. It exposes its index, title and open flag as read-only values, and
 * plays its mask animation on request.
 */
using UnityEngine;

public class World : MonoBehaviour {
    [SerializeField]
    int worldIndex;
    [SerializeField]
    Animator maskWorldAnim;
    [SerializeField]
    string titleMap;
    [SerializeField]
    bool open;

    public int WorldIndex {
        get {
            return worldIndex;
        }
    }
    public string TitleMap {
        get {
            return titleMap;
        }
    }
    public bool Open {
        get {
            return open;
        }
    }

    /// <summary>
    /// The parameter hides the field; only the mask animator's Open flag changes, and the Open
    /// property stays as it was.
    /// </summary>
    public void OpenWorld(bool open) {
        maskWorldAnim.SetBool("Open", open);
    }
}
