/*
 * Gives a soldier a 30-second life. A coroutine shrinks a bar from full width to zero, and if the
 * soldier is still alive at the end, it spawns an effect at the soldier's position and destroys
 * it. A soldier that dies earlier ends the loop without the effect.
 */
using System.Collections;
using UnityEngine;

namespace soldier
{
    public class SoldierGirlDefense_Life : MonoBehaviour
    {
        [SerializeField]
        private GameObject lifeObj;

        private Soldier_Control soldier_Control;

        private float timeLife
        {
            get
            {
                return 30;
            }
        }

        private Coroutine countLife;
        private void Awake()
        {
            soldier_Control = GetComponent<Soldier_Control>();
        }

        public void CountLife()
        {
            // Calling this again starts another countdown, and only the newest handle is kept for
            // StopCountLife.
            countLife = StartCoroutine(CountLifeControl());
        }
        public void StopCountLife()
        {
            if (countLife != null)
            {
                StopCoroutine(countLife);
            }
        }
        IEnumerator CountLifeControl()
        {
            float t = timeLife;
            while (t > 0 && soldier_Control.isLife())
            {
                // The bar's x scale is the fraction of time left, so 15 seconds left gives 0.5.
                // The countdown uses scaled deltaTime, so it halts while time is stopped.
                lifeObj.transform.localScale = new Vector3((t / timeLife), 1, 1);
                t -= Time.deltaTime;
                yield return null;
            }
            if (soldier_Control.isLife())
            {
                var effect = CallEffect.Call((int)EnumEffect.EnumEffect.defenseEffect);
                effect.SetActive(true);
                // The effect is placed at the soldier's position, moved 0.1 toward negative z.
                effect.transform.position = transform.position + new Vector3(0, 0, -0.1f);
                soldier_Control.DestroyCharacter();
            }

        }
    }
}
