// Stand-in for the Google Mobile Ads rewarded video: a video loads a moment after LoadAd, and Show
// plays it, then raises rewarded and closed. Nothing is shown.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        /// <summary>
        /// Carries the failure message. src's AdFailedToLoadEventArgs lives in the game's assembly,
        /// which this one cannot see, so the game wraps the message in it.
        /// </summary>
        public event Action<string> OnAdFailedToLoad;

        private bool loaded;

        /// <summary>Answers a second later: loaded, or failed when no ad unit is named.</summary>
        public void LoadAd(string adUnitId)
        {
            AdNetwork.After(1f, () =>
            {
                if (string.IsNullOrEmpty(adUnitId))
                {
                    OnAdFailedToLoad?.Invoke("No ad unit id");
                    return;
                }
                loaded = true;
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            OnAdRewarded?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
