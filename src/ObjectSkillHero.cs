/*
 * Draggable skill marker: Action runs the owner's onAction and hides the marker, while Cancel only
 * hides it.
 */
using UnityEngine;

public class ObjectSkillHero : MonoBehaviour, IAddition
{
    public System.Action onAction { get; set; }
    public void Action()
    {
        if (onAction != null)
        {
            onAction();
        }
        gameObject.SetActive(false);
    }
    public void OnDrag()
    {
    }
    public void Cancel()
    {
        gameObject.SetActive(false);
    }
}
