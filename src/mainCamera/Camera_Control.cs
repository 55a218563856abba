/*
 * Acts as the front of the main camera. It forwards movement, map clamping and shake to sibling
 * components. AddEventDragScreen registers one predicate as a gate for both scrolling and zooming.
 */
using UnityEngine;

namespace mainCamera
{

    public class Camera_Control : MonoBehaviour
    {
        private Camera_Move   camera_Move;
        private Camera_Zoom   camera_Zoom;
        private Camera_Vibrate camera_Vibrate;

        private void Awake()
        {
            camera_Move   = GetComponent<Camera_Move>();
            camera_Zoom   = GetComponent<Camera_Zoom>();
            camera_Vibrate = GetComponent<Camera_Vibrate>();
        }

        public void AddEventDragScreen(System.Func<bool> action)
        {
            // Delegate equality prevents registering the same predicate twice, and each list is
            // checked on its own.
            if (!camera_Move.CanScrollMap.Contains(action))
            {
                camera_Move.CanScrollMap.Add(action);
            }

            if (!camera_Zoom.CanZoom.Contains(action))
            {
                camera_Zoom.CanZoom.Add(action);
            }
        }

        /// <summary>
        /// Input.mousePosition has z 0, so the world point lies at the view camera's own depth.
        /// </summary>
        public Vector3 mousePosition => camera_Move.cameraView.ScreenToWorldPoint(Input.mousePosition);

        /// <summary>
        /// This is the camera that Camera_Move works with. mousePosition converts through it.
        /// </summary>
        public Camera cameraView => camera_Move.cameraView;

        public void MoveScreenToMouse()
        {
            camera_Move.MoveScreenToMouse();
        }

        public Vector3 GetPosInMap(Vector3 position)
        {
            return camera_Move.GetPosInMap(position);
        }

        public void Vibrate(float time)
        {
            camera_Vibrate.Vibrate(time);
        }

        /// <summary>
        /// Passed straight to Camera_Move, which uses these bounds to anchor its position.
        /// </summary>
        public void SetPositionAnchorBounds(Bounds bounds)
        {
            camera_Move.SetPositionAnchorBounds(bounds);
        }
    }
}
