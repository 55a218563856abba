/*
 * Activates a confirmation panel showing a message and keeps two callbacks that the OK and Cancel
 * buttons run; neither button deactivates the panel.
 */
using UnityEngine;
using TMPro;
using System;

public class BoardConfirm : MonoBehaviour
{
    [SerializeField] private TextMeshPro textDescribe;

    private Action onOk;
    private Action onCancel;

    public void Confirm(string describe, Action onOk, Action onCancel)
    {
        gameObject.SetActive(true);

        textDescribe.text = describe;

        // Each call replaces both callbacks; a null one makes its button do nothing.
        this.onOk = onOk;
        this.onCancel = onCancel;
    }


    //Event on Button
    public void OK()
    {
        if (onOk != null)
            onOk();
    }
    public void Cancel()
    {
        if (onCancel != null)
            onCancel();
    }
}
