/*
 * Keeps a static tag-to-camera map: each instance adds its Camera on Awake and removes it on
 * destroy. A duplicate tag throws on Add, as does GetCamera with an unregistered tag.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraManager : MonoBehaviour
{
    [SerializeField] string tagCamera = default;
    static Dictionary<string, Camera> listCamera = new Dictionary<string, Camera>();
    void Awake()
    {
        listCamera.Add(tagCamera, GetComponent<Camera>());
    }

    void OnDestroy()
    {
        // Each camera takes only its own entry away.
        listCamera.Remove(tagCamera);
    }
    public static Camera GetCamera(string tagCamera)
    {
        return listCamera[tagCamera];
    }
}
