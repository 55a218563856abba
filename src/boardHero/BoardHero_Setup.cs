/*
 * Fills a fixed set of hero slots from every HeroDatabase asset found in Resources, pairing them
 * by index. Awake loads and fills once, RunCache reloads and refills, and Setup alone refills from
 * the array already loaded.
 */
using UnityEngine;

namespace boardHero
{
    public class BoardHero_Setup : MonoBehaviour
    {
        [SerializeField] private HeroItem[] heroItems;
        private HeroDatabase[] heroDatabases;
        private void Awake()
        {
            // The null check skips loading if RunCache already ran before Awake.
            if (heroDatabases == null) this.RunCache();
        }
        public void RunCache()
        {
            GetResource();
            Setup();
        }
        private void GetResource()
        {
            heroDatabases = Resources.LoadAll<HeroDatabase>(string.Empty);
        }
        public void Setup()
        {
            for (int i = 0; i < heroItems.Length; i++)
            {
                if (i < heroDatabases.Length)
                {
                    heroItems[i].Setup(heroDatabases[i]);
                }
                else
                {
                    // Slots beyond the number of assets get null, so 5 slots and 3 assets leave
                    // slots 3 and 4 empty.
                    heroItems[i].Setup(null);
                }
            }
        }
    }
}
