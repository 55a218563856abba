/*
 * Shakes the camera by setting cameraObj to a random local offset within ±power on x and y every
 * frame for the given seconds, then puts it back at local zero. Overlapping calls each run, and
 * each zeroes the offset when it ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace mainCamera
{
    public class Camera_Vibrate : MonoBehaviour
    {
        [SerializeField] private GameObject cameraObj;
        [SerializeField] private float power = 0.1f;
        public void Vibrate(float time)
        {
            StartCoroutine(VibrateControl(time));
        }

        IEnumerator VibrateControl(float time)
        {
            float t = time;
            while (t > 0)
            {
                cameraObj.transform.localPosition = new Vector3(Random.Range(-power, power), Random.Range(-power, power), 0);
                t -= Time.deltaTime;
                yield return null;
            }
            cameraObj.transform.localPosition = Vector3.zero;
        }
    }
}
