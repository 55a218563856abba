/*
 * On Awake, scales the orthographic size by the reference-to-screen aspect ratio when the screen
 * is narrower than width_height. sizeInit keeps the authored size for the UI and background
 * scripts.
 */
using UnityEngine;

public class MultiScreenCamera : MonoBehaviour
{
    [Header("Aspect ratio:")]
    public Vector2 width_height;
    [SerializeField] private bool fixedSize;
    [SerializeField] private bool anchorHorizoltal;
    [HideInInspector] public Camera cam;
    [HideInInspector] public float sizeInit;
    private void Awake()
    {
        GetParam();
        Anchor();
    }

    private void GetParam()
    {
        cam = GetComponent<Camera>();
        sizeInit = cam.orthographicSize;
    }
    private void Anchor()
    {
        float f = (width_height.x / width_height.y) * Screen.height / Screen.width;
        // anchorHorizoltal forces the rescale even when f is at most 1, which shrinks the size.
        // fixedSize blocks the rescale in every case.
        if (f > 1 || anchorHorizoltal == true)
        {
            //F16x9
            if (fixedSize == false)
            {
                cam.orthographicSize = sizeInit * f;
            }
        }
    }
}
