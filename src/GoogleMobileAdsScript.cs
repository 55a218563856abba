/*
 * Keeps a rewarded video ad ready for the whole game. The first instance to wake survives scene
 * loads, and any later one destroys its object. Start hooks the ad's load, failure, reward and
 * close events and requests a video, and each close requests the next one. ShowRewardBasedVideo
 * stores a callback that the reward event runs once and then clears, and onLoadedVideo lets
 * callers learn when a video is ready.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;

/// <summary>
/// Keeps one rewarded video loaded across scenes: it requests one at start and another after each
/// is closed.
/// </summary>
public class GoogleMobileAdsScript : MonoBehaviour
{
    public static GoogleMobileAdsScript Instance = null;
    public Action onLoadedVideo;

    [SerializeField] private string rewardBasedVideoId;
    private RewardBasedVideoAd rewardBasedVideo;
    private Action onRewarded;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        // The failure event passes only a message string, so it is wrapped in event args here to
        // reuse the handler.
        rewardBasedVideo.OnAdFailedToLoad += message => HandleRewardBasedVideoFailedToLoad(this, new AdFailedToLoadEventArgs { Message = message });
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        RequestRewardBasedVideo();
    }

    private void RequestRewardBasedVideo()
    {
        rewardBasedVideo.LoadAd(rewardBasedVideoId);
    }

    public bool IsLoadedVideo()
    {
        // rewardBasedVideo is null until Start runs, so a call made before then reports no video.
        return rewardBasedVideo != null && rewardBasedVideo.IsLoaded();
    }

    /// <summary>
    /// onRewarded runs only if the video is watched through to its reward.
    /// </summary>
    public void ShowRewardBasedVideo(Action onRewarded)
    {
        // The callback is stored before Show so that it is in place when the reward event arrives.
        this.onRewarded = onRewarded;
        rewardBasedVideo.Show();
    }

    private void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        onLoadedVideo?.Invoke();
    }

    private void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log("Rewarded video failed to load: " + args.Message);
    }

    private void HandleRewardBasedVideoRewarded(object sender, EventArgs args)
    {
        onRewarded?.Invoke();
        // The callback is cleared so that a reward from a later video cannot run it again.
        onRewarded = null;
    }

    private void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        // A new video is requested after every close, so the next one can load. A failed load is
        // only logged and is not retried.
        RequestRewardBasedVideo();
    }
}
