using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The third-party stand-ins, through the game's own classes where one calls them.</summary>
public class ThirdPartyTests
{
    static void Run(float seconds, float dt = 0.05f)
    {
        for (float t = 0; t < seconds - dt / 2; t += dt) EngineLoop.Step(dt);
    }

    [Fact]
    public void PlayGamesSignsInTheLocalUserFromTheSetting()
    {
        Environment.SetEnvironmentVariable("PLAY_GAMES_USER_NAME", "Tester");
        Environment.SetEnvironmentVariable("PLAY_GAMES_USER_ID", "12345");
        new GameObject("GooglePlay").AddComponent<GooglePlaySerivceManager>();
        bool? signedIn = null;
        GooglePlaySerivceManager.Instance.SignIn(ok => signedIn = ok);
        Assert.True(signedIn);
        Assert.True(GooglePlaySerivceManager.Instance.IsSignIn());
        Assert.Equal("Tester", GooglePlaySerivceManager.Instance.GetUser().userName);
        Assert.Equal("12345", GooglePlaySerivceManager.Instance.GetUser().id);
        GooglePlaySerivceManager.Instance.SignOut();
        Assert.False(GooglePlaySerivceManager.Instance.IsSignIn());
        Assert.Null(GooglePlaySerivceManager.Instance.GetUser().userName);
    }

    [Fact]
    public void RewardedVideoLoadsAfterAMomentRewardsOnShowAndReloads()
    {
        var ads = new GameObject("Ads").AddComponent<GoogleMobileAdsScript>();
        EngineLoop.SetField(ads, "rewardBasedVideoId", "rewarded-video");
        int loaded = 0;
        WatchAds.AddEventOnLoadedVideoBasedReward(() => loaded++);
        Run(0.5f);
        Assert.False(WatchAds.IsLoadedVideoReward());
        Run(1f);
        Assert.Equal(1, loaded);
        Assert.True(WatchAds.IsLoadedVideoReward());

        bool rewarded = false;
        WatchAds.WatchRewardVideo(() => rewarded = true);
        Assert.True(rewarded);
        Assert.False(WatchAds.IsLoadedVideoReward());
        Run(1.5f);
        Assert.Equal(2, loaded);

        string failure = null;
        GoogleMobileAds.Api.RewardBasedVideoAd.Instance.OnAdFailedToLoad += m => failure = m;
        GoogleMobileAds.Api.RewardBasedVideoAd.Instance.LoadAd("");
        Run(1.5f);
        Assert.Equal("No ad unit id", failure);
    }

    [Fact]
    public void FirebaseKeepsBackupsByPathInTheDataFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName());
        EngineLoop.SetDataPath(dir);
        new GameObject("Firebase").AddComponent<FirebaseDatabaseManager>();
        Assert.True(FirebaseDatabaseManager.CanActive());
        int uploads = 0;
        FirebaseDatabaseManager.Instance.UploadDatabse("Backup/7/KeyString", "{\"name\":\"Ann\"}", ok => uploads += ok ? 1 : 0);
        FirebaseDatabaseManager.Instance.UploadDatabse("Backup/7/KeyFloat", "{\"VolumeMusic\":0.5}", ok => uploads += ok ? 1 : 0);
        Firebase.Database.DataSnapshot snapshot = null;
        FirebaseDatabaseManager.Instance.DownloadDatabse("Backup/7", s => snapshot = s);
        Assert.Null(snapshot);
        Run(0.1f);
        Assert.Equal(2, uploads);
        var children = new List<Firebase.Database.DataSnapshot>(snapshot.Children);
        Assert.Equal("{\"VolumeMusic\":0.5}", children[0].GetRawJsonValue());
        Assert.Equal("{\"name\":\"Ann\"}", children[1].GetRawJsonValue());
        Assert.True(File.Exists(Path.Combine(dir, "FirebaseDatabase.json")));
    }

    [Fact]
    public void StoreAnswersUnpaidUnlessTheTestPays()
    {
        Store.Billing.AddProduct("gems_100", "$0.99");
        new GameObject("Purchaser").AddComponent<Purchaser>();
        Assert.Equal("$0.99", Purchaser.instance.GetPrice("gems_100"));
        var answers = new List<string>();
        Purchaser.instance.BuyProductID("gems_100", answers.Add);
        Store.Billing.PayNextPurchase();
        Purchaser.instance.BuyProductID("gems_100", answers.Add);
        Purchaser.instance.BuyProductID("gems_100", answers.Add);
        Assert.Equal(new[] { null, "gems_100", null }, answers);
    }
}
