using System;
using UnityEngine;

/// <summary>
/// One music track in a playlist.
/// </summary>
[Serializable]
public class AudioPackClip
{
    public AudioClip audioClip;
}
