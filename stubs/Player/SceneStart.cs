// Stand-in for the GameStart scene file: the title screen, whose Play button loads GameMenu.
using UnityEngine;

static class SceneStart
{
    public static void Register()
    {
        EngineLoop.RegisterScene("GameStart", Scene);
    }

    static void Scene()
    {
        Build.EventSystem(Build.Camera("Main Camera", null, 0, 0, 0));
        Build.Obj("SavePrefs").Add<SavePrefs>();
        LoadingManager loading = Build.Common(0, 0);
        Build.Button("Play", null, 0, -2, loading, "LoadScene", "GameMenu", "Play");
    }
}
