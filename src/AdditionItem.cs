/*
 * Base for a draggable item with a circular range. Start sizes the range sprite to the radius.
 * Action runs the onAction callback, then moves the item from its UI-camera spot to the matching
 * main-camera world point and hides the range.
 */
using UnityEngine;

public class AdditionItem : MonoBehaviour , IAddition
{
    [SerializeField] private SpriteRenderer rangerObj;
    [SerializeField] protected float ranger;

    private void Start() {
        // The sprite spans the diameter, twice the radius, so ranger 1.5 gives a 3 by 3 sprite.
        rangerObj.size = Vector2.one * ranger * 2;
    }
    public void ShowRanger(bool show){
        rangerObj.enabled = show;
    }

    public System.Action onAction { get; set; }

    public virtual void Action()
    {
        if(onAction != null)onAction();
        Vector3 posInMainCam = CameraManager.GetCamera("main").ScreenToWorldPoint(CameraManager.GetCamera("ui").WorldToScreenPoint(transform.position));
        // Depth follows height, the same rule the Meteor targets in ItemMeteor use.
        posInMainCam.z = posInMainCam.y; 
        transform.position = posInMainCam;
        ShowRanger(false);
    }

    public void OnDrag()
    {
    }

    public void Cancel()
    {
        gameObject.SetActive(false);
    }
}
