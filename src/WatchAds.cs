/*
 * Static wrappers around GoogleMobileAdsScript.Instance for rewarded video. Each call first checks
 * that the instance exists and does nothing when it is missing. WatchRewardVideo also does nothing
 * when no video is loaded, and in that case onComplete is not called.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using System;

public class WatchAds : MonoBehaviour
{
    public static void AddEventOnLoadedVideoBasedReward(Action onLoaded)
    {
        if (GoogleMobileAdsScript.Instance)
        {
            GoogleMobileAdsScript.Instance.onLoadedVideo += onLoaded;
        }
    }
    public static void RemoveEventOnLoadedVideoBasedReward(Action onLoaded)
    {
        if (GoogleMobileAdsScript.Instance)
        {
            GoogleMobileAdsScript.Instance.onLoadedVideo -= onLoaded;
        }
    }
    public static bool IsLoadedVideoReward()
    {
        return GoogleMobileAdsScript.Instance != null && GoogleMobileAdsScript.Instance.IsLoadedVideo();
    }
    public static void WatchRewardVideo(Action onComplete)
    {
        if (IsLoadedVideoReward())
        {
            GoogleMobileAdsScript.Instance.ShowRewardBasedVideo(onComplete);
        }
    }
}
