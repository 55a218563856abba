/*
 * Opens and closes the settings, lose and win boards and forwards confirmation prompts. Camera
 * dragging is blocked while any of those three boards is open.
 */
using System;
using UnityEngine;

public class GamePlay_HandleBoard : MonoBehaviour
{
    [SerializeField]
    private Board boardSettings;
    [SerializeField]
    private Board boardLose;
    [SerializeField]
    private Board boardWin;
    [SerializeField]
    private BoardConfirm boardConfirm;
    private void Start()
    {
        mainCamera.Camera_Sub.Instance.AddEventDragScreen(delegate
        {
            // The confirmation board is not part of this check, so only the three named boards
            // block dragging.
            return !boardSettings.isOpen && !boardLose.isOpen && !boardWin.isOpen;
        });
    }
    public void OpenBoardSettings(bool open, Action onOpen)
    {
        if (open)
        {
            boardSettings.Open(onOpen);
        }
        else
        {
            boardSettings.Close();
        }
    }
    public void OpenBoardLose(bool open, Action onOpen)
    {
        if (open)
        {
            boardLose.Open(onOpen);
            // The lose board is opened first and then shown with the current map number.
            boardLose.GetComponent<BoardLose>().ShowBoard(GameSetup.map);
        }
        else
        {
            boardLose.Close();
        }
    }
    public void OpenBoardWin(bool open, Action onOpen)
    {
        if (open)
        {
            boardWin.Open(onOpen);
        }
        else
        {
            boardWin.Close();
        }
    }
    public void Confirm(string describe, Action onOk, Action onCancel)
    {
        boardConfirm.Confirm(describe, onOk, onCancel);
    }
}
