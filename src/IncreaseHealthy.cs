/*
 * Offers one extra health point for watching a rewarded video. The button shows only while health
 * is below its maximum and a video is loaded. It is refreshed when a video loads, when health
 * changes and after each reward.
 */
using UnityEngine;
using UnityEngine.Events;

public class IncreaseHealthy : MonoBehaviour {
    [SerializeField] private GameObject buttonGetHealthy;

    private void Start() {
        WatchAds.AddEventOnLoadedVideoBasedReward(ActiveButtonGetHealthy);
        this.gamePlay_Control().AddEventOnChangeHealthy((int a) => { 
            ActiveButtonGetHealthy();
        });
    }

    public void OnClickButtonGetHealthy()
    {
        WatchAds.WatchRewardVideo(() => {
            this.gamePlay_Control().Healthy++;
            ActiveButtonGetHealthy();
        });
    }

    private void ActiveButtonGetHealthy(){
        buttonGetHealthy.SetActive(this.gamePlay_Control().Healthy < this.gamePlay_Control().MaxHealthy && WatchAds.IsLoadedVideoReward());
    }

    /// <summary>
    /// Unsubscribes so WatchAds does not call back into this destroyed object.
    /// </summary>
    private void OnDestroy() {
        WatchAds.RemoveEventOnLoadedVideoBasedReward(ActiveButtonGetHealthy);
    }
}
