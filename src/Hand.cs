/*
 * Shows a pointing hand with its circle and background at a given point, and Off hides all three
 * again.
 */
using UnityEngine;

public class Hand : MonoBehaviour
{
    [SerializeField]
    private GameObject circle;
    [SerializeField]
    private GameObject bg;

    public void Hint(Vector3 position )
    {
        gameObject.SetActive(true);
        circle.SetActive(true);
        bg.SetActive(true);
        Vector3 pos = position;
        // z is fixed at -10 whatever z the caller passes.
        pos.z = -10;
        transform.position = pos;
        circle.transform.position = pos;
    }
    public void Off()
    {
        circle.SetActive(false);
        bg.SetActive(false);
        gameObject.SetActive(false);
    }
}
