/*
 * Moves this object once in Start so it keeps its authored offset from a chosen screen edge after
 * the camera resize. It relies on MultiScreenCamera having resized in Awake, which Unity runs
 * before any Start.
 */
using UnityEngine;

public class MutiScreenUI : MonoBehaviour
{
    [SerializeField] private MultiScreenCamera cameraMul;
    public enum AnchorType
    {
        top,
        bot,
        left,
        right,
    }
    [SerializeField] private AnchorType anchorTypeVertical;
    [SerializeField] private AnchorType anchorTypeHorizoltal;

    private void Start()
    {
        Anchor();
    }

    private void Anchor()
    {
        float f = 0;
        Vector3 pos = transform.position;
        #region Anchor Y
        if (anchorTypeVertical == AnchorType.top)
        {
            // f is the distance below the top edge at the authored size. The object is then placed
            // the same distance below the top edge at the current size. For example, camera y 0,
            // sizeInit 5, size 6.67 and object y 4 give f 1 and a new y of 5.67.
            f = cameraMul.transform.position.y + cameraMul.sizeInit - pos.y;
            pos.y = cameraMul.transform.position.y + cameraMul.cam.orthographicSize - f;
            transform.position = pos;
        }
        else
        if (anchorTypeVertical == AnchorType.bot)
        {
            f = cameraMul.transform.position.y - cameraMul.sizeInit - pos.y;
            pos.y = cameraMul.transform.position.y - cameraMul.cam.orthographicSize - f;
            transform.position = pos;
        }
        #endregion

        #region Anchor X
        // A horizontal half-extent is aspect times orthographic size. The reference aspect with
        // sizeInit gives the authored edge, and the real screen aspect with the current size gives
        // the actual edge.
        float horizoltalScreen = (float)Screen.width / Screen.height;
        float horizoltalFixed = cameraMul.width_height.x / cameraMul.width_height.y;
        if (anchorTypeHorizoltal == AnchorType.right)
        {
            f = cameraMul.transform.position.x + horizoltalFixed * cameraMul.sizeInit - pos.x;
            pos.x = cameraMul.transform.position.x + horizoltalScreen * cameraMul.cam.orthographicSize - f;
            transform.position = pos;
        }
        else
        if (anchorTypeHorizoltal == AnchorType.left)
        {
            f = cameraMul.transform.position.x - horizoltalFixed * cameraMul.sizeInit - pos.x;
            pos.x = cameraMul.transform.position.x - horizoltalScreen * cameraMul.cam.orthographicSize - f;
            transform.position = pos;
        }
        #endregion
    }
}
