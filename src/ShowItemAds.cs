/*
 * Shows the ad notices when a rewarded video is loaded, and the mask when none is.
 */
using UnityEngine;

public class ShowItemAds : MonoBehaviour
{
    [SerializeField] private GameObject mask;
    [SerializeField] private GameObject notice;
    [SerializeField] private GameObject noticeOutSide;

    public void CheckAds()
    {
        mask.SetActive(!WatchAds.IsLoadedVideoReward());
        notice.SetActive(WatchAds.IsLoadedVideoReward());

        noticeOutSide.SetActive(WatchAds.IsLoadedVideoReward());
    }
}
