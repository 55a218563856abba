/*
 * Pans the main camera through Camera_Sub until the bounds of this object's BoxCollider2D are in
 * view.
 */
using UnityEngine;

public class CircleUpgradeTower_AnchorScreen : MonoBehaviour
{
    private BoxCollider2D box;
    void Awake()
    {
        box = GetComponent<BoxCollider2D>();
    }

    public void SetAnchor()
    {
        mainCamera.Camera_Sub.Instance.SetPositionAnchorBounds(box.bounds);
    }

}
