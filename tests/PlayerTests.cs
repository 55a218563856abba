using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayerTests : IDisposable
{
    /// <summary>Leaves no scene objects behind, DontDestroyOnLoad ones included, for the other tests.</summary>
    public void Dispose()
    {
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
            if (t.parent == null) UnityEngine.Object.Destroy(t.gameObject);
        EngineLoop.Step(0.02f);
    }

    [Fact]
    public void TitlePlayThenMapOneLevelOneAndPlayReachGamePlay()
    {
        Program.Start(Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName()));
        Program.Run("tap Play");
        Program.Run("wait 5");
        Assert.Equal("GameMenu", SceneManager.GetActiveScene().name);

        Program.Run("tap Map1");
        string board = Program.Run("show");
        Assert.Contains("board BoardSelectMap", board);
        Assert.Contains("text BoardSelectMap/Title: Green Valley", board);

        Program.Run("tap Level2");
        Assert.Contains("to unlock this level", Program.Run("show"));
        Program.Run("tap Level1");
        Program.Run("tap Play");
        Program.Run("wait 2");
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
        Assert.Equal(1, GameSetup.map);
        Assert.Equal(1, GameSetup.level);
    }
}
