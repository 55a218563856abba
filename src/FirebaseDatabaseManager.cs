using Firebase.Database;
using System;
using System.Collections;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Backup storage on the Firebase database. Callbacks run on the main loop once the database has
/// answered.
/// </summary>
public class FirebaseDatabaseManager : MonoBehaviour
{
    public static FirebaseDatabaseManager Instance = null;
    private DatabaseReference reference;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this);
            reference = FirebaseDatabase.DefaultInstance.RootReference;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public static bool CanActive()
    {
        return Instance != null && Instance.reference != null;
    }

    /// <summary>
    /// Replaces the value at path with the JSON; onComplete gets false when the write failed.
    /// </summary>
    public void UploadDatabse(string path, string json, Action<bool> onComplete)
    {
        Task task = reference.Child(path).SetRawJsonValueAsync(json);
        StartCoroutine(WaitTask(task, () => onComplete(!task.IsFaulted)));
    }

    /// <summary>
    /// onComplete gets null when the read failed.
    /// </summary>
    public void DownloadDatabse(string path, Action<DataSnapshot> onComplete)
    {
        Task<DataSnapshot> task = reference.Child(path).GetValueAsync();
        StartCoroutine(WaitTask(task, () => onComplete(task.IsFaulted ? null : task.Result)));
    }

    private IEnumerator WaitTask(Task task, Action onDone)
    {
        yield return new WaitUntil(() => task.IsCompleted);
        onDone();
    }
}
