/*
 * Runs the events set in the inspector once, on Awake.
 */
using UnityEngine;
using UnityEngine.Events;

public class RunCache : MonoBehaviour {
    [SerializeField]
    UnityEvent unityEvent;

    void Awake() {
        unityEvent.Invoke();
    }
}
