/*
 * Static entry point to the camera rig. Awake publishes the instance and caches the Camera_Control
 * on the same object, and every member forwards to it: drag predicates, pointer position, camera,
 * edge following, shake and anchoring to bounds. Callers such as the upgrade circle reach it
 * through Camera_Sub.Instance, which holds the last instance to wake.
 */
using UnityEngine;
namespace mainCamera
{
    public class Camera_Sub : MonoBehaviour
    {
        public static Camera_Sub Instance = null;
        private Camera_Control camera_Control;
        #region Basic
        void Awake()
        {
            Instance = this;
            camera_Control = GetComponent<Camera_Control>();
        }
        #endregion
        #region Attribute
        public void AddEventDragScreen(System.Func<bool> action)
        {
            camera_Control.AddEventDragScreen(action);
        }
     
        public Vector3 mousePosition
        {
            get { return camera_Control.mousePosition; }
        }

        public Camera cameraView
        {
            get { return camera_Control.cameraView; }
        }
        #endregion
        #region Method

        public void MoveScreenToMouse()
        {
            camera_Control.MoveScreenToMouse();
        }

        public void Vibrate(float time)
        {
            camera_Control.Vibrate(time);
        }

        public void SetPositionAnchorBounds(Bounds bounds)
        {
            camera_Control.SetPositionAnchorBounds(bounds);
        }
        #endregion
    }
}
