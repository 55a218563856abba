/*
 * Pans an orthographic camera over a rectangular map. LateUpdate reads mouse or touch input each
 * frame. A press starts a hold, dragging keeps the grabbed world point under the pointer, and
 * release starts a glide. Every position set here goes through GetPosInMap, which keeps the whole
 * view inside the serialized bounds. The glide and smooth anchoring run as coroutines, and
 * StopMove cancels them when a new hold or smooth move begins.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace mainCamera
{
    public class Camera_Move : MonoBehaviour
    {
        #region Variable
        public static Camera_Move Instance = null;
        public Camera cameraView;
        [SerializeField] private LayerMask layerBlock = new LayerMask();
        /// <summary>
        /// This list gates only the start of a hold. Every predicate must return true, and Start
        /// adds one that always does, so an empty list also allows scrolling.
        /// </summary>
        public List<Func<bool>> CanScrollMap = new List<Func<bool>>();

        private Vector3 position;
        private Vector3 pushPosition;
        private Vector3 screenPosInBound;
        private Vector3 screenPos;
        private Vector3 screenPosOld;
        private Vector3 direction;

        private int touchCount = 0;
        private bool holdMap = false;
        [SerializeField] private Bounds bounds;

        private float speedMoveScreenToMouse = 5;
        private float speedMoveAdd = 0;
        private float friction = 0.1f; // 0->1
        #endregion
        #region Basic
        private void Awake()
        {
            Instance = this;
        }
        void Start()
        {
            CanScrollMap.Add(() => true);
        }

        void LateUpdate()
        {
            ScrollMap();
        }
        #endregion
        #region Attribute
        private Vector3 mousePosition
        {
            get { return GetMousePosition(cameraView); }
        }

        private Vector3 GetMousePosition(Camera cameraView)
        {
            return cameraView.ScreenToWorldPoint(Input.mousePosition);
        }

        public bool Active
        {
            set { enabled = value; }
        }
        #endregion
        #region Method
        private void ScrollMap()
        {
            position = mousePosition;
            position.z = transform.position.z;
            if (canScrollMap)
            {
                // A hold begins on a mouse press or when the touch count changes to a non-zero
                // value. It does not begin if StaticFunc.HasCollider reports a layerBlock collider
                // at the pointer as seen by the "ui" camera.
                if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.touchCount != touchCount))
                {
                    if (!StaticFunc.HasCollider(GetMousePosition(CameraManager.GetCamera("ui")), layerBlock))
                    {
                        touchCount = Input.touchCount;
                        holdMap = true;
                        pushPosition = position;
                        // The glide's step is measured from here, not from the last drag.
                        screenPosOld = transform.position;
                        StopMove();
                    }
                }
            }
            if (Input.GetMouseButton(0) && holdMap)
            {
                position = mousePosition;
                position.z = transform.position.z;
                // Keeps the grabbed point under the pointer. With the camera at x 0, the grab at 2
                // and the pointer now reading 1, the result is 0 - 1 + 2 = 1. Once the camera is
                // at 1, the same screen point reads 2, giving 1 - 2 + 2 = 1, so the camera holds
                // still until the pointer moves.
                screenPos = transform.position - position + pushPosition;
                screenPosInBound = GetPosInMap(screenPos);

                direction = screenPosInBound - screenPosOld;
                screenPosOld = screenPosInBound;

                // After clamping on an axis, the grab point on that axis moves to the pointer.
                // Drag past the edge is then not stored up, and dragging back responds at once.
                if (screenPos.x != screenPosInBound.x)
                    pushPosition.x = position.x;

                if (screenPos.y != screenPosInBound.y)
                    pushPosition.y = position.y;


                transform.position = screenPosInBound;
            }

            if (Input.GetMouseButtonUp(0) && holdMap)
            {
                holdMap = false;
                StartCoroutine(MoveAdd(direction));
            }
        }

        /// <summary>
        /// Moves toward the pointer at speedMoveScreenToMouse units per second, clamped to the map,
        /// but only while the pointer lies outside the inner 90% of the view.
        /// </summary>
        public void MoveScreenToMouse()
        {
            Vector3 p = mousePosition;
            if (!PosInCamera(p))
            {
                p.z = transform.position.z;
                Vector3 dir = p - transform.position;
                transform.position = GetPosInMap(transform.position + dir.normalized * speedMoveScreenToMouse * Time.deltaTime);
            }
        }

        public void SetPositionAnchorBounds(Bounds bounds)
        {
            SetSmoothPosition(GetPosCameraAnchorBounds(bounds));
        }

        private void SetSmoothPosition(Vector3 position)
        {
            position.z = transform.position.z;
            position = GetPosInMap(position);
            StopMove();
            StartCoroutine(SetSmoothPositionControl(position));
        }

        /// <summary>
        /// Speed starts at 0 and rises by 20 units per second every second, so the pan eases in.
        /// MoveTowards lands exactly on the target, which ends the loop.
        /// </summary>
        IEnumerator SetSmoothPositionControl(Vector3 position)
        {
            float speed = 0;
            while (transform.position != position)
            {
                transform.position = Vector3.MoveTowards(transform.position, position, speed * Time.deltaTime);
                speed += Time.deltaTime * 20;
                yield return null;
            }
        }
        #endregion
        #region Calculate
        private bool canScrollMap
        {
            get { return CanScrollMap.FindIndex(x => !x()) == -1; }
        }

        /// <summary>
        /// Keeps the view inside bounds, using orthographicSize as the half-height and that times
        /// the aspect as the half-width. With bounds at the origin, extents (10, 5), size 3 and
        /// aspect 16:9, x stays within ±4.67 and y within ±2. If the view is taller than the map,
        /// the bottom check runs last and wins: size 6 gives y = -1, then 1.
        /// </summary>
        public Vector3 GetPosInMap(Vector3 position)
        {
            if (position.y + cameraView.orthographicSize > bounds.center.y + bounds.extents.y)
                position.y = bounds.center.y + bounds.extents.y - cameraView.orthographicSize;

            if (position.y - cameraView.orthographicSize < bounds.center.y - bounds.extents.y)
                position.y = bounds.center.y - bounds.extents.y + cameraView.orthographicSize;


            float aspect = Screen.width * 1.0f / Screen.height;
            if (position.x + cameraView.orthographicSize * aspect > bounds.center.x + bounds.extents.x)
                position.x = bounds.center.x + bounds.extents.x - cameraView.orthographicSize * aspect;

            if (position.x - cameraView.orthographicSize * aspect < bounds.center.x - bounds.extents.x)
                position.x = bounds.center.x - bounds.extents.x + cameraView.orthographicSize * aspect;

            return position;
        }

        private bool PosInCamera(Vector3 pos)
        {
            Vector3 p = transform.position;
            float okCamSize = cameraView.orthographicSize * 0.9f;
            return (Mathf.Abs(pos.y - p.y) < okCamSize
                 && Mathf.Abs(pos.x - p.x) < okCamSize * Screen.width * 1.0f / Screen.height);
        }

        /// <summary>
        /// Moves the current centre by the least amount that puts the bounds inside the view. For
        /// example, half-width 5 at x 0 with bounds spanning x 3 to 8 gives x = 8 - 5 = 3. For
        /// bounds larger than the view, the right and top checks run last and win.
        /// </summary>
        private Vector3 GetPosCameraAnchorBounds(Bounds bounds)
        {
            Vector3 p = transform.position;
            Vector2 halfSize = Vector2.zero;

            halfSize.y = cameraView.orthographicSize;
            halfSize.x = halfSize.y * Screen.width * 1.0f / Screen.height;

            if (bounds.center.x - bounds.extents.x < p.x - halfSize.x)
                p.x = bounds.center.x - bounds.extents.x + halfSize.x;

            if (bounds.center.x + bounds.extents.x > p.x + halfSize.x)
                p.x = bounds.center.x + bounds.extents.x - halfSize.x;

            if (bounds.center.y - bounds.extents.y < p.y - halfSize.y)
                p.y = bounds.center.y - bounds.extents.y + halfSize.y;

            if (bounds.center.y + bounds.extents.y > p.y + halfSize.y)
                p.y = bounds.center.y + bounds.extents.y - halfSize.y;

            return p;
        }

        /// <summary>
        /// Each frame adds direction times a factor that starts at 1 and is divided by 1.1. The
        /// glide stops after 25 frames, when the factor falls below 0.1, having covered about ten
        /// times the last drag step.
        /// </summary>
        IEnumerator MoveAdd(Vector3 direction)
        {
            speedMoveAdd = 1;

            while (speedMoveAdd > 0.1f)
            {
                transform.position = GetPosInMap(transform.position + direction * speedMoveAdd);
                speedMoveAdd /= 1 + friction;
                yield return null;
            }
        }

        private void StopMove()
        {
            StopAllCoroutines();
        }
        #endregion
    }
}
