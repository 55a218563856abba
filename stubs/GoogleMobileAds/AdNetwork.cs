// Stand-in for the Google Mobile Ads network side: answers requests after a delay in real time,
// on the engine's main loop.
using System;
using System.Collections;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    internal class AdNetwork : MonoBehaviour
    {
        private static AdNetwork instance;

        internal static void After(float seconds, Action answer)
        {
            if (instance == null)
            {
                var go = new GameObject("GoogleMobileAds");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<AdNetwork>();
            }
            instance.StartCoroutine(Answer(seconds, answer));
        }

        private static IEnumerator Answer(float seconds, Action answer)
        {
            yield return new WaitForSecondsRealtime(seconds);
            answer();
        }
    }
}
