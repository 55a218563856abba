/*
 * Refreshes an FPS label about once a second, from only the latest frame's unscaled delta time.
 */
using TMPro;
using UnityEngine;


public class LogGame : MonoBehaviour
{
    [SerializeField] private TextMeshPro textMesh;

    float t;
    private void Update()
    {
        if (t < 1)
        {
            t += Time.deltaTime;
        }
        else
        {
            t = 0;
            textMesh.text = "FPS " + (int)(1 / Time.unscaledDeltaTime);
        }
    }
}
