/*
 * Keeps a next-wave button on screen over a world target. It projects the target through the view
 * camera into the UI camera, clamps that point inside the settings bounds, and points the arrow at
 * the unclamped point. A timer drains the fill meter and sets the bonus. Once the timer passes
 * timeLife, the button fires the shared onOff callback and hides. FollowTarget must run first,
 * because posTarget and t are set only there.
 */
using System;
using TMPro;
using UnityEngine;

namespace buttonNextWave
{
    public class NextWave_Follow : MonoBehaviour
    {
        [SerializeField]
        private GameObject arrow;
        [SerializeField]
        private Renderer filledRenderer;

        private Vector3 posTarget;

        private Rigidbody2D rigid;

        private NextWave_Control control;

        private float percent;
        private int   bonus;

        private float t;

        private NextWaveSettings settings         => NextWaveSettings.Instance;
        private Bounds           bounds           => settings.bounds;
        private Camera           cameraView       => settings.cameraView;
        private Camera           cameraUI         => settings.cameraUI;
        private float            timeFilled       => settings.timeFilled;
        private float            timeLife         => settings.timeLife;

        private Action onOff
        {
            get => settings.onOff;
            set => settings.onOff = value;
        }

        public void FollowTarget(Vector3 posTarget, bool fill)
        {
            this.posTarget = posTarget;
            // The stored target gets z = 1. The start position below still projects the argument
            // with its own z.
            this.posTarget.z = 1;
            if (fill)
            {
                // A fill of true starts from a full meter. A fill of false starts at timeFilled,
                // so Percent is already 0 and the bonus is at its minimum.
                t = 0;
            } else
            {
                t = timeFilled;
            }

            Vector3 startPos = cameraUI.ScreenToWorldPoint(cameraView.WorldToScreenPoint(posTarget));
            startPos.z = 1;
            var pos = GetPosInBound(startPos);

            // Set directly so the button appears in place instead of gliding from its last spot;
            // later frames move it through the Rigidbody2D.
            transform.position = pos;

            SetFollow();
        }

        public void FollowTarget(Vector3 posTarget)
        {
            FollowTarget(posTarget, true);
        }

        private void Awake()
        {
            control = GetComponent<NextWave_Control>();
            rigid   = GetComponent<Rigidbody2D>();
        }

        private void Update()
        {
            SetFollow();
            // Time is added after SetFollow, so the first frame uses t exactly as FollowTarget set
            // it.
            t += Time.deltaTime;
        }

        public float Percent => percent;
        public int   Bonus   => bonus;

        private void SetFollow()
        {
            Vector3 followPos = cameraUI.ScreenToWorldPoint(cameraView.WorldToScreenPoint(posTarget));
            followPos.z = 1;
            var pos = GetPosInBound(followPos);
            rigid.MovePosition(pos);
            arrow.LookAt(followPos);

            // Example: with timeFilled 10 and t 3, percent is 0.7, giving a bonus of 50. Past
            // timeFilled it turns negative, and the shader keeps its last non-negative value.
            percent = 1 - t / timeFilled;
            if (percent >= 0)
            {
                filledRenderer.material.SetFloat("_Fillpercentage", percent);
            }

            bonus = GetBonus(percent);

            control.SetBonusDisplay(bonus);

            // Every frame past timeLife invokes onOff and deactivates, which stops Update.
            if (t > timeLife)
            {
                onOff?.Invoke();
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Thresholds are strict: above 0.8 gives 100, above 0.5 gives 50, above 0.2 gives 20, and
        /// anything else gives 3. Exactly 0.8 gives 50.
        /// </summary>
        int GetBonus(float percent)
        {
            var bonus = 3;
            if (percent > 0.8f) bonus = 100;
            else if (percent > 0.5f) bonus = 50;
            else if (percent > 0.2f) bonus = 20;

            return bonus;
        }

        /// <summary>
        /// Clamps only x and y to the box; z passes through unchanged.
        /// </summary>
        public Vector3 GetPosInBound(Vector3 position)
        {
            if (position.y > bounds.center.y + bounds.extents.y)
                position.y = bounds.center.y + bounds.extents.y;
            if (position.y < bounds.center.y - bounds.extents.y)
                position.y = bounds.center.y - bounds.extents.y;
            if (position.x > bounds.center.x + bounds.extents.x)
                position.x = bounds.center.x + bounds.extents.x;
            if (position.x < bounds.center.x - bounds.extents.x)
                position.x = bounds.center.x - bounds.extents.x;
            return position;
        }

    }
}
