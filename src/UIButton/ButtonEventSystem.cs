/*
 * Turns left-mouse input into button events for 2D colliders by calling OnEvent on every
 * IButtonEvent component of the collider under the pointer. A press records the hit collider and
 * sends down. A release over that same collider sends upOver, plus upOverStay if the pointer never
 * drifted more than 0.5 units; up follows in either case. While held, exit is sent once when the
 * pointer leaves. Cameras are kept in descending depth order, so the topmost camera's hit wins and
 * camera 0 converts mouse positions to world space.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UIButton
{
    public class ButtonEventSystem : MonoBehaviour
    {
        /// <summary>
        /// Set by the latest Awake. AddCamera does nothing until an instance exists.
        /// </summary>
        public static ButtonEventSystem Instance = null;

        /// <summary>
        /// The collider hit on press. It is null when the press hit nothing and after release.
        /// </summary>
        private Collider2D colSave = null;
        private Vector3 downPos;
        /// <summary>
        /// isHold spans press to release. isExit stays true until exit has been sent for the
        /// current press.
        /// </summary>
        private bool isHold, isExit;
        /// <summary>
        /// Cleared once the pointer drifts over 0.5 world units from downPos, which suppresses
        /// upOverStay.
        /// </summary>
        private bool isUpStay;

        [SerializeField] private List<Camera> listCamera = new List<Camera>();

        private void Awake()
        {
            Instance = this;
        }
        private void Update()
        {
            GetEvent();
        }


        public static void AddCamera(Camera camera)
        {
            if (Instance != null)
            {
                Instance.AddCameraToList(camera);
            }
        }
        public void AddCameraToList(Camera camera)
        {
            if (listCamera.Contains(camera) == false)
            {
                listCamera.Add(camera);
            }
            // Negating the comparison sorts by descending depth, so depths 0, 1, -1 become 1, 0,
            // -1.
            listCamera.Sort(delegate (Camera x, Camera y) { return -x.depth.CompareTo(y.depth); });
        }

        /// <summary>
        /// Uses the first, deepest camera, so the list needs at least one camera before any input
        /// is handled.
        /// </summary>
        private Vector3 mousePos => listCamera[0].ScreenToWorldPoint(Input.mousePosition);
        private void GetEvent()
        {
            // Down, Up and Hold are checked in that order within one frame, so a press starts a
            // hold that the Hold check sees in the same frame.
            if (Down())
            {
                isHold = true;
                isExit = true;
                isUpStay = true;
                downPos = mousePos;
                Collider2D col = GetCol();
                colSave = col;
                if (col != null && col.GetComponent<IButtonEvent>() != null)
                {
                    IButtonEvent[] buttonEvents = col.GetComponents<IButtonEvent>();
                    for (int i = 0; i < buttonEvents.Length; i++)
                    {
                        buttonEvents[i].OnEvent(TypeEvent.down);
                    }
                }
            }
            if (Up())
            {
                isHold = false;
                if (colSave != null)
                {
                    Collider2D col = GetCol();
                    // The release must land on the collider that was pressed for upOver to fire.
                    if (colSave == col && col.GetComponent<IButtonEvent>() != null)
                    {
                        IButtonEvent[] buttonEvents = colSave.GetComponents<IButtonEvent>();
                        for (int i = 0; i < buttonEvents.Length; i++)
                        {
                            buttonEvents[i].OnEvent(TypeEvent.upOver);
                        }
                        if (isUpStay == true)
                        {
                            buttonEvents = colSave.GetComponents<IButtonEvent>();
                            for (int i = 0; i < buttonEvents.Length; i++)
                            {
                                buttonEvents[i].OnEvent(TypeEvent.upOverStay);
                            }
                        }
                    }
                    // up goes to the pressed collider wherever the pointer is released.
                    if (colSave.GetComponent<IButtonEvent>() != null)
                    {
                        IButtonEvent[] buttonEvents = colSave.GetComponents<IButtonEvent>();
                        for (int i = 0; i < buttonEvents.Length; i++)
                        {
                            buttonEvents[i].OnEvent(TypeEvent.up);
                        }
                    }
                    colSave = null;
                }
            }
            if (Hold())
            {
                if (colSave != null)
                {
                    Collider2D col = GetCol();
                    // isExit is never reset while held, so exit fires at most once per press even
                    // if the pointer returns.
                    if (isExit == true && col != colSave)
                    {
                        IButtonEvent[] buttonEvents = colSave.GetComponents<IButtonEvent>();
                        for (int i = 0; i < buttonEvents.Length; i++)
                        {
                            buttonEvents[i].OnEvent(TypeEvent.exit);
                        }
                        isExit = false;
                    }
                }
                // Distance is measured in camera 0's world units.
                if (Vector3.Distance(downPos, mousePos) > 0.5f)
                {
                    isUpStay = false;
                }
            }
        }
        private Collider2D GetCol()
        {
            // The first camera, in depth order, whose ray hits a collider decides the result.
            for (int i = 0; i < listCamera.Count; i++)
            {
                Ray ray = listCamera[i].ScreenPointToRay(Input.mousePosition);
                RaycastHit2D raycastHit2D = Physics2D.Raycast(ray.origin, ray.direction);
                if (raycastHit2D.collider)
                {
                    return raycastHit2D.collider;
                }
            }
            return null;
        }

        private bool Down() { return Input.GetMouseButtonDown(0); }
        private bool Up() { return Input.GetMouseButtonUp(0); }
        private bool Hold() { return isHold; }
        /// <summary>
        /// Ends the hold so exit and drift checks stop. colSave is kept, so a later release still
        /// sends up events.
        /// </summary>
        private void OnApplicationFocus()
        {
            isHold = false;
        }
    }
}
