using UnityEngine;
using System.Collections.Generic;

public class CameraManager : MonoBehaviour
{
    [SerializeField] string tagCamera = default;
    static Dictionary<string, Camera> listCamera = new Dictionary<string, Camera>();
    void Awake()
    {
        // Add throws if two cameras share a tag.
        listCamera.Add(tagCamera, GetComponent<Camera>());
    }

    void OnDestroy()
    {
        // Destroying any one camera clears every registered entry.
        listCamera.Clear();
    }
    public static Camera GetCamera(string tagCamera)
    {
        // An unknown tag throws KeyNotFoundException.
        return listCamera[tagCamera];
    }
}
