/*
 * End-of-game reward asset: a gem count, an item reward, and a second item reward field named for
 * the video path. Each ItemReward pairs an item type with a count.
 */
using UnityEngine;

namespace reward {
    [System.Serializable]
    public class ItemReward {
        public TypeItem typeItem;
        public int countItem;
    }

    [CreateAssetMenu(menuName = "Reward/EndGame")]
    public class RewardEndGame : ScriptableObject {
        public int countGems;
        public ItemReward itemReward;
        public ItemReward itemRewardVideo;
    }
}
