using System;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>A test through the Player: it leaves no scene objects behind, time running again and map 1 set up, for the other tests.</summary>
public abstract class PlayerTest : IDisposable
{
    /// <summary>Each test rolls the same random numbers on every run.</summary>
    protected PlayerTest()
    {
        UnityEngine.Random.InitState(6);
    }

    public void Dispose()
    {
        Time.timeScale = 1;
        GameSetup.map = 1;
        GameSetup.level = 1;
        GameSetup.Money = 300;
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
            if (t.parent == null) UnityEngine.Object.Destroy(t.gameObject);
        EngineLoop.Step(0.02f);
    }

    /// <summary>The number that the pattern's first group finds in a `show`.</summary>
    protected static int Number(string show, string pattern)
    {
        return int.Parse(Regex.Match(show, pattern).Groups[1].Value);
    }
}
