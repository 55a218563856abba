// Stand-in for the GamePlay scene file: the GamePlay helper replaces this with the real builder.
using UnityEngine;

static class ScenePlay
{
    public static void Register()
    {
        EngineLoop.RegisterScene("GamePlay", () => { });
    }
}
