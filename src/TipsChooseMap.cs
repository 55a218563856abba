/*
 * Shows a tip beside a chosen map node, on its left when it would pass the view's right edge, and
 * hides it on the next mouse press.
 */
using UnityEngine;

public class TipsChooseMap : MonoBehaviour
{
    [SerializeField] Camera cameraView;
    [SerializeField] SpriteRenderer bg;

    Vector3 offset = new Vector3(6f, 0.5f, -1);

    /// <summary>
    /// Half the view width: the orthographic size, which is half the height, times the aspect
    /// ratio.
    /// </summary>
    float camWidth { get { return cameraView.orthographicSize * Screen.width * 1f / Screen.height; } }
    float camHeight { get { return cameraView.orthographicSize; } }

    public void Follow(Transform target)
    {
        gameObject.SetActive(true);

        var followOffset = offset;
        // If a point 12 units right of the target passes the right edge of the view, the tip moves
        // to the left side and the background flips.
        if (target.position.x + 12f > cameraView.transform.position.x + camWidth)
        {
            followOffset.x = -offset.x;
            bg.flipX = true;
        }
        else
        {
            bg.flipX = false;
        }

        transform.position = target.position + followOffset;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
            gameObject.SetActive(false);
    }
}
