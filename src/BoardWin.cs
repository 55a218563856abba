/*
 * Drives the win panel: it sets star sprites by difficulty level, reveals earned stars one at a
 * time, and fills in item and gem rewards from rewardEndGame. It also dims the bonus-video reward
 * while no rewarded video is loaded. That dimming runs at Start and again whenever WatchAds
 * reports a loaded video, and OnDestroy removes the subscription. Pressing the bonus button plays
 * the video, and its callback adds the bonus items to the stored count and shows a notice.
 * rewardEndGame and countStar must be set before ShowReward or ShowStar runs.
 */
using language;
using reward;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class BoardWin : MonoBehaviour
{
    private RewardEndGame _rewardEndGame;
    public RewardEndGame rewardEndGame { get => _rewardEndGame; set => _rewardEndGame = value; }

    private int _starCount;
    public int countStar { get => _starCount; set => _starCount = value; }

    [SerializeField] private GameObject[] stars;
    [SerializeField] private Spine.Unity.SkeletonAnimation coffer;
    [SerializeField] private SpriteRenderer iconItem;
    [SerializeField] private SpriteRenderer iconItemVideo;
    [SerializeField] private SpriteRenderer iconVideo;
    [SerializeField] private TextMeshPro textCountItem;
    [SerializeField] private TextMeshPro textCountItemVideo;
    [SerializeField] private TextMeshPro textCountGems;
    [SerializeField] private BoardNotice showInfoItem;
    [SerializeField] private SpriteRenderer[] starRender;
    [SerializeField] private Sprite[] starSpr;
    [SerializeField] private SpriteRenderer[] starBGRender;
    [SerializeField] private Sprite[] starBGSpr;
    #region Auto Run
    private void Start()
    {
        ShowItemBonusAds();
        WatchAds.AddEventOnLoadedVideoBasedReward(ShowItemBonusAds);
    }
    private void OnDestroy()
    {
        WatchAds.RemoveEventOnLoadedVideoBasedReward(ShowItemBonusAds);
    }
    private void ShowStar()
    {
        StartCoroutine(ShowStarControl());
    }
    private void ResetStar()
    {
        SetupStarWithLevel();
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].SetActive(false);
        }
    }

    private IEnumerator ShowStarControl()
    {
        // Realtime waits keep the reveal running even when Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(1f);
        // countStar must not exceed stars.Length; each star appears 0.2 s after the previous one,
        // so 3 stars finish 1.4 s after the coroutine starts.
        for (int i = 0; i < countStar; i++)
        {
            stars[i].SetActive(true);
            AudioManager.PlaySoundStatic("BoardWin_Star");
            yield return new WaitForSecondsRealtime(0.2f);
        }
    }
    private void ShowReward()
    {
        coffer.AnimationState.SetAnimation(0, "animation", false);
        // The item asset is loaded by the name "Item" followed by the item type as text.
        var itemData = Resources.Load<ItemData>("Item" + rewardEndGame.itemReward.typeItem);
        iconItem.sprite = itemData.icon;
        textCountItem.text = "x" + rewardEndGame.itemReward.countItem;
        // The normal item shows with effect 0 and white text only on a 3-star win; fewer stars set
        // effect 1 and grey text.
        iconItem.material.SetFloat("_EffectAmount", countStar == 3 ? 0 : 1);
        textCountItem.faceColor = countStar == 3 ? Color.white : Color.gray;
        // A count of zero hides the normal item's icon and text.
        textCountItem.enabled = rewardEndGame.itemReward.countItem > 0;
        iconItem.enabled = rewardEndGame.itemReward.countItem > 0;
        itemData = Resources.Load<ItemData>("Item" + rewardEndGame.itemRewardVideo.typeItem);
        iconItemVideo.sprite = itemData.icon;
        textCountItemVideo.text = "x" + rewardEndGame.itemRewardVideo.countItem;
        textCountGems.text = "x" + rewardEndGame.countGems;
        AudioManager.PlaySoundStatic("BoardWin_Bonus");
    }
    private void ShowItemBonusAds()
    {
        // With no loaded video, the video item and video icon get effect 1 and grey text; once a
        // video is loaded they get effect 0 and white text.
        iconItemVideo.material.SetFloat("_EffectAmount", WatchAds.IsLoadedVideoReward() ? 0 : 1);
        iconVideo.material.SetFloat("_EffectAmount", WatchAds.IsLoadedVideoReward() ? 0 : 1);
        textCountItemVideo.faceColor = WatchAds.IsLoadedVideoReward() ? Color.white : Color.gray;
    }

    //Event On Button
    public void GetBonusAds()
    {
        // With no loaded video, the press does nothing.
        if (WatchAds.IsLoadedVideoReward())
            WatchAds.WatchRewardVideo(() =>
            {
                // This runs only when the video callback fires; the bonus is added to the stored
                // count, so 4 owned plus 2 gives 6.
                int ownCount = StaticData.GetOwnItem(_rewardEndGame.itemRewardVideo.typeItem) + _rewardEndGame.itemRewardVideo.countItem;
                StaticData.SetOwnItem(rewardEndGame.itemRewardVideo.typeItem, ownCount);
                // The "@" in the localized text is replaced by the count, and the item type's name
                // is appended.
                showInfoItem.ShowInfo(LanguageManager.GetText("receiveBonus").Replace("@",rewardEndGame.itemRewardVideo.countItem.ToString()) + _rewardEndGame.itemRewardVideo.typeItem.ToString());
            });
    }
    #endregion

    #region Other
    private void SetupStarWithLevel()
    {
        int level = GameSetup.level;
        // Level picks one sprite set for all three stars, so level must be from 1 to the array
        // length, and starRender needs three entries.
        for (int i = 0; i < 3; i++)
        {
            starRender[i].sprite = starSpr[level - 1];
            starBGRender[i].sprite = starBGSpr[level - 1];
        }
    }
    #endregion
}
