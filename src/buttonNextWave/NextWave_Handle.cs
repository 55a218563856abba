/*
 * NextWave_Handle relays a button click to whichever handler is assigned and holds the selection
 * flag written by NextWave_Control. NextWave_Sub exposes NextWave_Control through the next-wave
 * interfaces. As an IAdditionManager, it creates no item, does nothing on Select or Reset, and
 * always allows CanGet.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class NextWave_Handle : MonoBehaviour
{
    public Action onClickNextWave { get; set; }

    public void OnClickNextWave()
    {
        // With no handler assigned, a click does nothing.
        onClickNextWave?.Invoke();
    }

    public bool isSelected { get; set; }
}

namespace buttonNextWave
{
    public class NextWave_Sub :  MonoBehaviour, INextWave, INextWave_Display, INextWave_Handle, IAdditionManager
    {
        private NextWave_Control control;
        void Awake()
        {
            control = GetComponent<NextWave_Control>();
        }

        public void Follow(Vector3 pos, TypeCharacterMove typeMove, bool fill)
        {
            control.Follow(pos, typeMove, fill);
        }

        public void Follow(Vector3 pos, TypeCharacterMove typeMove)
        {
            // The two-argument form keeps NextWave_Control's default, fill = true.
            control.Follow(pos, typeMove);
        }

        public void OnSelected(bool onSelected)
        {
            control.OnSelected(onSelected);
        }

        public bool isSelected => control.isSelected;
        public float Percent => control.Percent;
        public int Bonus => control.Bonus;

        /// <summary>
        /// Only deactivates the GameObject. It neither invokes onOff nor changes the selection.
        /// </summary>
        public void Off() 
        {
            gameObject.SetActive(false);
        }

        public GameObject CreateItem()
        {
            return null;
        }

        public void Select()
        {
        }

        public void Reset()
        {
        }

        public bool CanGet()
        {
            return true;
        }

        public float zItemMove => 0;
        public Camera cameraMoveObj => null;
        public int countTimes => 0;
    }
}
