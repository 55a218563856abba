/*
 * Creates a sprite at one transform's position, moves it toward another transform at a fixed speed
 * each frame, following that transform if it moves, and destroys it on arrival.
 */
using UnityEngine;

namespace BE
{
    /// <summary>
    /// An icon that flies from one transform to another and then destroys itself.
    /// </summary>
    public class BonusEffect : MonoBehaviour
    {
        /// <summary>
        /// Units per second; a BonusEffect made by ShowStatic keeps this default of 10.
        /// </summary>
        [SerializeField] private float speed = 10;
        private Transform to;

        public static void ShowStatic(Transform from, Transform to, Sprite icon)
        {
            GameObject obj = new GameObject("BonusEffect");
            obj.transform.position = from.position;
            obj.AddComponent<SpriteRenderer>().sprite = icon;
            obj.AddComponent<BonusEffect>().to = to;
        }

        void Update()
        {
            transform.position = Vector3.MoveTowards(transform.position, to.position, speed * Time.deltaTime);
            // MoveTowards returns the target itself once it is within one step, so this test is
            // met and the icon is removed.
            if (transform.position == to.position)
            {
                Destroy(gameObject);
            }
        }
    }
}
