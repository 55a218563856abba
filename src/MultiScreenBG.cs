/*
 * Rescales the background once in Start so it still covers the screen when the screen aspect
 * differs from the camera's reference ratio.
 */
using UnityEngine;

public class MultiScreenBG : MonoBehaviour
{
    [SerializeField] private MultiScreenCamera cameraMul;

    private Vector2 width_height => cameraMul.width_height;

    Vector2 scale;

    private void Awake()
    {
        GetParam();
    }
    private void Start()
    {
        Anchor();
    }

    private void GetParam()
    {
        scale = transform.localScale;
    }
    private void Anchor()
    {
        // f is the reference aspect over the screen aspect. For example, a 16:9 reference on a 4:3
        // screen gives 1.333, so the height is stretched by 1.333.
        float f = (width_height.x / width_height.y) * Screen.height / Screen.width;
        Vector2 sizeNew = scale;
        if (f > 1)
        {
            //F16x9
            sizeNew.y *= f;
        }
        else
        {
            //F9x16
            sizeNew.x /= f;
        }
        transform.localScale = sizeNew;
    }
}
