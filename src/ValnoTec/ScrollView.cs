/*
 * Lets the pointer drag a viewport object along one axis inside an area given by a sprite, then
 * lets it coast or snap when released. Update turns a press inside the area, movement past a small
 * threshold and the button release into a drag that sets the viewport's local position from the
 * pointer. OnUp passes the last frame's pointer motion either to MoveAdd, a decaying fling, or to
 * MoveToPosition, which eases to a step. Limits come from GetLeft, GetRight, GetTop and GetBottom,
 * and starting a drag or calling MoveToPosition stops every running coroutine first.
 */
using System;
using System.Collections;
using UnityEngine;

namespace ValnoTec
{
    public class ScrollView : MonoBehaviour
    {
        void Update()
        {
            if (cameraView == null)
                return;
            // This reads as a mouse press, or as touches present with a changed count, so adding
            // or lifting a finger during a touch counts as a new press and re-anchors the drag.
            if (Input.GetMouseButtonDown(0) || Input.touchCount > 0 && Input.touchCount != touchCount)
            {
                if (EnableScrollView && InBound(mousePosition))
                {
                    if (condition == null || condition())
                    {
                        // The count is remembered so the same number of touches does not trigger
                        // again, and canPush arms a drag that starts only once the pointer moves.
                        touchCount = Input.touchCount;
                        push = false;
                        canPush = true;
                        pushPos = mousePosition;
                    }
                }
            }
            if (condition == null || condition())
            {
                // Until the pointer is more than 0.15 world units from pushPos, offsetPosition
                // keeps following it, so the drag starts from the pointer's position at that
                // moment and the viewport does not jump. Once push is set, canPush is cleared and
                // any fling or easing coroutine is stopped so it cannot fight the drag.
                if (push == false && canPush == true && InBound(mousePosition))
                {
                    push = Vector3.Distance(mousePosition, pushPos) > 0.15f;
                    offsetPosition = mousePosition - viewPort.transform.localPosition;
                    canPush = !push;
                    if (push == true)
                        StopAllCoroutines();
                }
            }
            if (Input.GetMouseButton(0) && push == true)
            {
                // pos is the wanted local position, and multiplying by GetDirection zeroes the
                // other axis, so horizontal mode holds local y at 0 and vertical mode holds local
                // x at 0.
                Vector3 pos = mousePosition - offsetPosition;
                pos.x = pos.x * GetDirection().x;
                pos.y = pos.y * GetDirection().y;
                if (lockBound == true)
                {
                    // The limits are world positions of the viewport, taken into its parent's
                    // space, since pos is a local position.
                    Vector3 leftBottom = viewPort.transform.parent.InverseTransformPoint(new Vector3(GetLeft(), GetBottom()));
                    Vector3 rightTop = viewPort.transform.parent.InverseTransformPoint(new Vector3(GetRight(), GetTop()));
                    float left = leftBottom.x;
                    float right = rightTop.x;
                    float top = rightTop.y;
                    float bottom = leftBottom.y;
                    if (type == TypeScroll.horizoltal)
                    {
                        // Past a limit, the grab offset is reset to the current viewport, so
                        // reversing the drag moves the view at once instead of first retracing the
                        // overshoot.
                        if (pos.x < right || pos.x > left)
                        {
                            touchCount = Input.touchCount;
                            offsetPosition = mousePosition - viewPort.transform.localPosition;
                        }
                        // right is the smaller limit and left the larger, so Max then Min keep
                        // pos.x in [right, left]: with limits -3 and 3, 4.2 becomes 3. Vertical
                        // mode does the same with top as the smaller limit.
                        pos.x = Mathf.Max(pos.x, right);
                        pos.x = Mathf.Min(pos.x, left);
                    }
                    else
                    {
                        if (pos.y < top || pos.y > bottom)
                        {
                            touchCount = Input.touchCount;
                            offsetPosition = mousePosition - viewPort.transform.localPosition;
                        }
                        pos.y = Mathf.Max(pos.y, top);
                        pos.y = Mathf.Min(pos.y, bottom);
                    }
                }
                viewPort.transform.localPosition = pos;
            }
            if (Input.GetMouseButtonUp(0))
                OnUp();
            // This is stored after OnUp has read it, so a release sees only the motion of the
            // final frame.
            oldMousePosition = mousePosition;
        }
        void OnApplicationFocus()
        {
            OnUp();
        }
        [SerializeField] Camera cameraView = default;
        public enum TypeScroll
        {
            vertical, horizoltal
        }
        Vector3 pushPos = default;
        /// <summary>
        /// MoveAdd divides the fling speed by 1 + friction every frame, so friction must be above 0
        /// for a fling to slow down.
        /// </summary>
        [SerializeField] float friction = 0.2f;
        [SerializeField] float forceAmplitude = 1f;
        bool enableScrollView = true;
        [HideInInspector] public bool EnableScrollView
        {
            set
            {
                enableScrollView = value;
                if (enableScrollView == false)
                    push = false;
            }
            get { return enableScrollView; }
        }
        [HideInInspector] public Func<bool> condition = null;

        Bounds bound
        {
            get
            {
                return GetContent(boundImage);
            }
        }
        Camera GetCameraView()
        {
            for (int i = 0; i < Camera.allCamerasCount; i++)
            {
                if (InCamera(Camera.allCameras[i]))
                    return Camera.allCameras[i];
            }
            return null;
        }
        bool InCamera(Camera camera)
        {
            Vector3 posPush = transform.position;
            Vector3 posCam = camera.transform.position;
            // orthographicSize is the half-height, and times the aspect it gives the half-width:
            // size 5 on a 1920 by 1080 screen gives about 8.89 by 5. The strict comparisons leave
            // the edges out.
            Vector2 cam = new Vector2(camera.orthographicSize * Screen.width / Screen.height, camera.orthographicSize);
            return posPush.x < posCam.x + cam.x && posPush.x > posCam.x - cam.x && posPush.y < posCam.y + cam.y && posPush.y > posCam.y - cam.y;
        }
        Bounds GetContent(SpriteRenderer spriteRender)
        {
            Bounds bounds = new Bounds();
            Vector2 centerContent = spriteRender.transform.position;
            bounds.center = centerContent;
            // The texture's pixel size is halved with integer division and then divided by pixels
            // per unit, so a texture 101 pixels wide at 100 gives 0.5 before lossy scale converts
            // it to world units.
            Vector2 extents = new Vector2(spriteRender.sprite.texture.width / 2, spriteRender.sprite.texture.height / 2) / spriteRender.sprite.pixelsPerUnit;
            extents.x = extents.x * spriteRender.transform.lossyScale.x;
            extents.y = extents.y * spriteRender.transform.lossyScale.y;
            bounds.extents = extents;
            return bounds;
        }
        [SerializeField] SpriteRenderer boundImage = default;
        [SerializeField] SpriteRenderer content = default;
        bool InBound(Vector3 point)
        {
            return point.x <= bound.center.x + bound.extents.x && point.x >= bound.center.x - bound.extents.x && point.y <= bound.center.y + bound.extents.y && point.y >= bound.center.y - bound.extents.y;
        }
        [HeaderAttribute("Settings")]
        [SerializeField] TypeScroll type = TypeScroll.horizoltal;
        Vector2 GetDirection()
        {
            // vertical (0) gives (0, 1) and horizoltal (1) gives (1, 0), and callers multiply by
            // the result to keep only the scrolling axis.
            return new Vector2((int)type, 1 - (int)type);
        }
        [SerializeField] bool fixedStep = default;
        [SerializeField] float distanceStep = default;
        [HeaderAttribute("Object")]
        [SerializeField] GameObject viewPort = default;
        Vector3 offsetPosition = default;
        Vector3 oldMousePosition = default;
        bool push = false;
        Vector3 mousePosition
        {
            get { return cameraView.ScreenToWorldPoint(Input.mousePosition); }
        }
        [SerializeField] bool lockBound = default;
        int touchCount = 0;
        bool canPush = false;
        void OnUp()
        {
            if (push == true)
            {
                Vector3 direction = mousePosition - oldMousePosition;
                direction.x *= GetDirection().x;
                direction.y *= GetDirection().y;
                if (fixedStep == false)
                    StartCoroutine(MoveAdd(direction));
                else
                {
                    Vector3 posEnd = viewPort.transform.position;
                    // A flick shorter than about 0.45 units (squared length under 0.2) only snaps
                    // back to the nearest step, while a longer one moves one distanceStep along
                    // the flick before x is rounded to the grid. With distanceStep 2 and x at 3.1,
                    // a leftward flick gives 1.1, which rounds to 2.
                    if (Vector3.SqrMagnitude(direction) < 0.2f)
                        direction = Vector3.zero;
                    posEnd += direction.normalized * distanceStep;
                    posEnd.x = Mathf.RoundToInt(posEnd.x / distanceStep) * distanceStep;
                    MoveToPosition(posEnd, 5, 0);
                }
            }
            push = false;
            canPush = false;
        }
        public Vector3 GetPositionInBound(Vector3 position)
        {
            float left = GetLeft();
            float right = GetRight();
            float top = GetTop();
            float bottom = GetBottom();
            if (type == TypeScroll.horizoltal)
            {
                position.x = Mathf.Max(position.x, right);
                position.x = Mathf.Min(position.x, left);
            }
            else
            {
                position.y = Mathf.Max(position.y, top);
                position.y = Mathf.Min(position.y, bottom);
            }
            return position;
        }
        /// <summary>
        /// The four limits are world positions for the viewport. With a content half-width of 5, an
        /// area half-width of 2, area center x 0 and content local x 0, GetLeft gives 3 and
        /// GetRight gives -3, so the viewport ranges over [-3, 3]. The content's local offset,
        /// times its parent's lossy scale, is subtracted so content that is not centered still
        /// lines up with the area. GetBottom and GetTop do the same on y, with GetBottom the
        /// larger.
        /// </summary>
        float GetLeft()
        {
            return GetContent(content).extents.x - bound.extents.x + bound.center.x - content.transform.localPosition.x * content.transform.parent.lossyScale.x;
        }
        float GetRight()
        {
            return -GetContent(content).extents.x + bound.extents.x + bound.center.x - content.transform.localPosition.x * content.transform.parent.lossyScale.x;
        }
        float GetBottom()
        {
            return GetContent(content).extents.y - bound.extents.y + bound.center.y - content.transform.localPosition.y * content.transform.parent.lossyScale.y;
        }
        float GetTop()
        {
            return -GetContent(content).extents.y + bound.extents.y + bound.center.y - content.transform.localPosition.y * content.transform.parent.lossyScale.y;
        }
        /// <summary>
        /// Each frame adds direction times speed to the position and then divides speed by 1 +
        /// friction. With friction 0.2 the steps are 1, 0.83, 0.69 and so on of the release motion,
        /// about 6 times that motion in all. The loop ends only when speed reaches 0.
        /// </summary>
        IEnumerator MoveAdd(Vector3 direction)
        {
            float speed = 1f;
            bool exceeded = true;
            while (speed > 0)
            {
                Vector3 pos = viewPort.transform.position;
                pos += direction * speed;
                speed /= 1 + friction;
                // Without lockBound the view may overshoot. On the first frame it is past a limit,
                // a MoveTo back to that limit starts, and exceeded is cleared so this happens once
                // per fling while the fling keeps moving alongside it.
                if (lockBound == false)
                {
                    if (exceeded)
                    {
                        if (GetDirection().x == 1)
                        {
                            if (viewPort.transform.position.x > GetLeft())
                            {
                                exceeded = false;
                                Vector3 posEnd = viewPort.transform.position;
                                posEnd.x = GetLeft();
                                StartCoroutine(MoveTo(posEnd, 10f * forceAmplitude));
                            }
                            if (viewPort.transform.position.x < GetRight())
                            {
                                exceeded = false;
                                Vector3 posEnd = viewPort.transform.position;
                                posEnd.x = GetRight();
                                StartCoroutine(MoveTo(posEnd, 10f * forceAmplitude));
                            }
                        }
                        if (GetDirection().y == 1)
                        {
                            if (viewPort.transform.position.y > GetBottom())
                            {
                                exceeded = false;
                                Vector3 posEnd = viewPort.transform.position;
                                posEnd.y = GetBottom();
                                StartCoroutine(MoveTo(posEnd, 10f * forceAmplitude));
                            }
                            if (viewPort.transform.position.y < GetTop())
                            {
                                exceeded = false;
                                Vector3 posEnd = viewPort.transform.position;
                                posEnd.y = GetTop();
                                StartCoroutine(MoveTo(posEnd, 10f * forceAmplitude));
                            }
                        }
                    }
                }
                else
                {
                    // With lockBound the next position stops at the limit and speed is zeroed, so
                    // the fling ends after this frame.
                    if (GetDirection().x == 1)
                    {
                        if (pos.x > GetLeft())
                        {
                            pos.x = GetLeft();
                            viewPort.transform.position = pos;
                            speed = 0;
                        }
                        if (pos.x < GetRight())
                        {
                            pos.x = GetRight();
                            viewPort.transform.position = pos;
                            speed = 0;
                        }
                    }
                    if (GetDirection().y == 1)
                    {
                        if (pos.y > GetBottom())
                        {
                            pos.y = GetBottom();
                            viewPort.transform.position = pos;
                            speed = 0;
                        }
                        if (pos.y < GetTop())
                        {
                            pos.y = GetTop();
                            viewPort.transform.position = pos;
                            speed = 0;
                        }
                    }
                }
                viewPort.transform.position = pos;
                yield return null;
            }
        }
        public void MoveToPosition(Vector3 end, float speed, float timeDelay)
        {
            // Stops any fling, bounce or earlier easing so that only this move drives the
            // viewport, where end is a world position.
            StopAllCoroutines();
            StartCoroutine(MoveTo(end, speed, timeDelay));
        }
        /// <summary>
        /// MoveTo calls this with the viewport's local position, with x snapped to the distanceStep
        /// grid, each time that snapped value changes.
        /// </summary>
        public Action<Vector3> onLookCenter { set; get; }
        Vector3 posCenter = default;
        IEnumerator MoveTo(Vector3 end, float speed, float timeDelay = 0)
        {
            // The delay runs in scaled time, but the easing below uses unscaled time and keeps
            // moving while timeScale is 0.
            yield return new WaitForSeconds(timeDelay);
            // end is made local by subtracting the parent's world position, which matches
            // localPosition only for a parent without rotation or scale, and z is copied so that
            // it cannot keep the loop going.
            end -= viewPort.transform.parent.position;
            end.z = viewPort.transform.localPosition.z;
            // Vector3 != allows a small tolerance, so the loop ends once the view is within about
            // 1e-5 of end.
            while (viewPort.transform.localPosition != end)
            {
                // Each frame covers a fraction of the remaining distance equal to speed times the
                // unscaled frame time, so speed 5 at 60 fps covers about 8% and eases out toward
                // end.
                Vector3 mediate = Vector3.LerpUnclamped(viewPort.transform.localPosition, end, speed * Time.unscaledDeltaTime);
                if (fixedStep == true)
                {
                    // mediate is local, so the world limits are taken into the parent's space.
                    Vector3 leftBottom = viewPort.transform.parent.InverseTransformPoint(new Vector3(GetLeft(), GetBottom()));
                    Vector3 rightTop = viewPort.transform.parent.InverseTransformPoint(new Vector3(GetRight(), GetTop()));
                    if (GetDirection().x == 1)
                    {
                        mediate.x = Mathf.Min(mediate.x, leftBottom.x);
                        mediate.x = Mathf.Max(mediate.x, rightTop.x);
                    }
                    if (GetDirection().y == 1)
                    {
                        mediate.y = Mathf.Min(mediate.y, leftBottom.y);
                        mediate.y = Mathf.Max(mediate.y, rightTop.y);
                    }
                }
                Vector3 pos = mediate;
                // With distanceStep 2, an x of 2.9 snaps to 2 and 3.1 snaps to 4, so the callback
                // fires as the view crosses 3.
                pos.x = Mathf.RoundToInt(pos.x / distanceStep) * distanceStep;
                if (pos != posCenter)
                {
                    posCenter = pos;
                    onLookCenter?.Invoke(posCenter);
                }
                viewPort.transform.localPosition = mediate;
                yield return null;
            }
        }
    }
}
