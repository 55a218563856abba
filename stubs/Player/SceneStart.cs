// Stand-in for the GameStart scene file: the title screen, whose Play button loads GameMenu, and the rewarded-video
// loader, the sign-in and the backup database that live on across scenes.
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
        Build.Obj("GooglePlaySerivceManager").Add<GooglePlaySerivceManager>();
        Build.Obj("FirebaseDatabaseManager").Add<FirebaseDatabaseManager>();
        Build.Obj("GoogleMobileAdsScript").Add<GoogleMobileAdsScript>("rewardBasedVideoId", "ca-app-pub-3940256099942544/5224354917");
        LoadingManager loading = Build.Common(0, 0);
        Build.Button("Play", null, 0, -2, loading, "LoadScene", "GameMenu", "Play");
    }
}
