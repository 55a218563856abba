/*
 * Holds shared settings for the next-wave buttons through a static Instance, which each Awake
 * overwrites. Awake scales the vertical half-size of the on-screen bounds by the reference aspect
 * over the screen aspect.
 */
using System;
using UnityEngine;

namespace buttonNextWave
{
    public class NextWaveSettings : MonoBehaviour
    {
        [SerializeField]
        private Vector2 width_height = Vector2.zero;

        public static NextWaveSettings Instance = null;

        public Bounds bounds;
        public Camera cameraView;
        public Camera cameraUI;
        public LayerMask layerUI;

        public float timeFilled;
        public float timeLife;

        public Action onOff;

        private void Awake()
        {
            Instance = this;

            // Example: a 16:9 reference on a 1024×768 screen gives 1.778 × 0.75 ≈ 1.33, so the
            // bounds grow 33% taller.
            var percent = width_height.x / width_height.y
                        * Screen.height * 1f / Screen.width;
            Vector3 extents = bounds.extents;
            extents.y     *= percent;
            bounds.extents = extents;
        }

    }
}
