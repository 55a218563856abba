/*
 * Draws a plot's range visuals. The current and next range sprites are sized from the radius, and
 * ScaleRanger plays a grow-then-fade animation on a third sprite, one animation at a time. The
 * icon swaps between two sprites depending on whether the plot holds a tower.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace towerLand
{
    public class TowerLand_Display : MonoBehaviour
    {
        [SerializeField]
        private SpriteRenderer rangerRenderer;
        [SerializeField]
        private SpriteRenderer nextRangerRenderer;
        [SerializeField]
        private SpriteRenderer scaleRangerRenderer;
        [SerializeField]
        private SpriteRenderer icon;
        [SerializeField]
        private Sprite[] iconSprs;

        private Coroutine scaleRangerControl;
        private void Start()
        {
            ResetParam();
        }
        public void ResetParam()
        {
            ranger = 0f;
            nextRanger = 0f;
            ShowNextRanger(false);
            ShowScaleRanger(false);
            EnableShadow(false);
        }
        /// <summary>
        /// Sprite size is the diameter: range 1.5 gives a 3 by 3 sprite.
        /// </summary>
        public float ranger { set { rangerRenderer.size = Vector2.one * value * 2f; } }
        public float nextRanger { set { nextRangerRenderer.size = Vector2.one * value * 2f; } }
        public void ShowRanger(bool show) { rangerRenderer.enabled = show; }
        public void ShowNextRanger(bool show) { nextRangerRenderer.enabled = show; }
        public void ScaleRanger(float r1, float r2) {
            if (scaleRangerControl != null)
            {
                // A new call replaces any animation in progress and restarts from r1.
                StopCoroutine(scaleRangerControl);
            }
            scaleRangerControl = StartCoroutine(ScaleRangerControl(r1, r2));
        }
        void ShowScaleRanger(bool show) { scaleRangerRenderer.enabled = show; }
        IEnumerator ScaleRangerControl(float r1, float r2)
        {
            ShowScaleRanger(true);
            float ranger = r1;
            float alpha = 1f;
            scaleRangerRenderer.color = new Color(1, 1, 1, alpha);
            // If r1 is not below r2, the growth is skipped and the sprite jumps straight to r2.
            while (ranger < r2)
            {
                scaleRangerRenderer.size = ranger * Vector2.one * 2;
                // Lerping toward r2 + 0.1 lets ranger pass r2 so the loop ends; lerping toward r2
                // itself would only approach it.
                ranger = Mathf.Lerp(ranger, r2+0.1f, Time.deltaTime * 10);
                yield return null;
            }
            // After snapping to exactly r2, the sprite holds for half a second and then fades by 2
            // alpha per second, about half a second more.
            scaleRangerRenderer.size = r2 * Vector2.one * 2;
            yield return new WaitForSeconds(0.5f);
            while (alpha > 0)
            {
                scaleRangerRenderer.color = new Color(1, 1, 1, alpha);
                alpha -= Time.deltaTime * 2;
                yield return null;
            }
            ShowScaleRanger(false);
        }
        public void EnableShadow(bool enable)
        {
            // iconSprs needs at least two entries: index 1 for a plot with a tower, 0 for an empty
            // plot.
            icon.sprite = enable ? iconSprs[1] : iconSprs[0];
        }
    }
}
