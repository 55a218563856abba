/*
 * Implements the buttons of the in-game tower upgrade circle as a two-tap confirm. The first tap
 * fires onConfirm and shows confirmObj. The second tap runs onAction if the item is open, and
 * Reset sets the counter to zero and fires onReset. The normal item handles levels 1 to 3 and, at
 * level 3, turns its first tap into onExtraUpgrade. The extra item prices and shows the level 4 or
 * 5 branch. Both check affordability again on every money change, and stop taps at one when the
 * upgrade can't be bought.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace upgradeTowerInGame{
    public class ItemUpgradeTower : MonoBehaviour
    {
        [SerializeField] protected UnityEvent onAction;
        [SerializeField] private GameObject lockObj;
        [SerializeField] protected UnityEvent onReset;

        private bool open;

        protected virtual void Start()
        {
        }

        protected void InvokeAction()
        {
            // A locked item still counts taps and confirms, but its second tap does nothing.
            if(open)onAction.Invoke();
        }

        protected void InvokeReset()
        {
            onReset.Invoke();
        }

        public void Open(bool open)
        {
            this.open = open;
            lockObj.SetActive(!open);
        }
    }

    public class ItemUpgradeTower_Confirm : ItemUpgradeTower, IItemUpgradeTower
    {
        [SerializeField] protected GameObject confirmObj;
        private int cA;
        [SerializeField] protected UnityEvent onConfirm;
        protected override void Start()
        {
            base.Start();
            Reset();
        }

        /// <summary>
        /// A count of 2 or more is passed to OnAction but not stored, so cA stays at 1. Every later
        /// tap therefore also arrives as 2 until Reset, giving 1, 2, 2 for three taps.
        /// </summary>
        protected virtual int countAction
        {
            get => cA;
            set
            {
                OnAction(value);
                if (value < 2)
                {
                    cA = value;
                }
            }
        }
        public void Action()
        {
            countAction += 1;
        }

        public void Reset()
        {
            // Zero goes through the setter, so OnAction(0) hides confirmObj before onReset fires.
            countAction = 0;
            InvokeReset();
        }

        protected virtual void OnAction(int countAction)
        {
            if (countAction == 1)
            {
                onConfirm.Invoke();
            }
            if (confirmObj)
            {
                // confirmObj is visible only while the count is exactly 1.
                confirmObj.SetActive(countAction == 1);
            }
        }
    }

    /// <summary>
    /// Button for one extra branch: levelUpgrade 4 tracks LevelExtra1 and any other value tracks
    /// LevelExtra2.
    /// </summary>
    public class ItemUpgradeTowerExtra : ItemUpgradeTower_Confirm
    {
        [SerializeField] private int levelUpgrade;
        [SerializeField] private SpriteRenderer spriteRenderer;
        [SerializeField] private TMPro.TextMeshPro textCostUpgrade;
        [SerializeField] private GameObject boardCost;
        [SerializeField] private GameObject[] levelObjs;
        private int costUpgrade;
        private bool canUpgrade = true;
        protected override void Start()
        {
            base.Start();
            // Subscribes once, so SetState runs again every time money changes.
            this.gamePlay_Control().AddEventOnChangeMoney(SetState);
        }

        public void Setup(ITower iTower, Sprite icon)
        {
            this.iTower = iTower;
            spriteRenderer.sprite = icon;
            // Both extra counters are raised by one around GetDataWithLevel, because that method
            // picks its entry from the current counters; they are restored right after. For
            // example, LevelExtra1 at 1 prices datasExtra1[1].
            if (!isMaxLevel)
            {
                iTower.LevelExtra1++;
                iTower.LevelExtra2++;
                costUpgrade = iTower.GetDataWithLevel(levelUpgrade).cost;
                iTower.LevelExtra1--;
                iTower.LevelExtra2--;
            }
            else
            {
                costUpgrade = 0;
            }
            textCostUpgrade.text = !isMaxLevel ? costUpgrade.ToString() : "Max";
            for (int i = 0; i < levelObjs.Length; i++)
            {
                levelObjs[i].SetActive(levelUpgrade == 4 ? i < levelExtra1Current : i < levelExtra2Current);
            }
            SetState(this.gamePlay_Control().Money);
        }

        private ITower iTower{get; set;}
        /// <summary>
        /// Checks whichever branch the tower is on now, not levelUpgrade. A tower at level 3 or
        /// below is never at max here.
        /// </summary>
        private bool isMaxLevel => levelCurrent == 4 && levelExtra1Current == 2 || levelCurrent == 5 && levelExtra2Current == 2;
        private int levelCurrent =>  iTower != null ? iTower.Level : 0;
        private int levelExtra1Current =>  iTower != null ? iTower.LevelExtra1 : 0;
        private int levelExtra2Current =>  iTower != null ? iTower.LevelExtra2 : 0;

        protected override void OnAction(int countAction)
        {
            base.OnAction(countAction);
            if (countAction == 2)
            {
                InvokeAction();
            }
        }

        protected override int countAction
        {

            get => base.countAction;
            set
            {
                // When the upgrade can't be bought, taps stop at 1, so the confirm still shows but
                // the upgrade never runs.
                value = canUpgrade ? value : Mathf.Min(value, 1);
                base.countAction = value;
            }
        }

        /// <summary>
        /// True while the tower has not picked a branch (level 3 or below) or has picked this one.
        /// The other branch's item shrinks to 0.7 and loses its cost board.
        /// </summary>
        private bool isBranch => levelCurrent <= 3 || levelCurrent == levelUpgrade;
        private void SetState(int money)
        {
            // Buying needs enough money, a branch that is not at max, and this item's branch.
            bool canUpgrade = costUpgrade <= money && !isMaxLevel && isBranch;
            this.canUpgrade = canUpgrade;
            Color colorText = canUpgrade ? Color.white : new Color(0.7f, 0.7f, 0.7f, 1f);
            textCostUpgrade.faceColor = colorText;
            // The material value is 0 on this item's own branch when it can be bought or is at
            // max. It is 0.6 when it can be bought but is not on this branch yet, and 1 otherwise.
            spriteRenderer.material.SetFloat("_EffectAmount",(canUpgrade || isMaxLevel) && levelCurrent == levelUpgrade ? 0 : (canUpgrade ? 0.6f : 1));
            confirmObj.GetComponent<SpriteRenderer>().material.SetFloat("_EffectAmount",canUpgrade || (isMaxLevel && isBranch) ? 0 : 1);
            // The confirm sprite is hidden at max level and when the tower is on the other branch.
            confirmObj.GetComponent<SpriteRenderer>().enabled = !isMaxLevel && isBranch;
            boardCost.SetActive(isBranch && !isMaxLevel);
            transform.localScale =  Vector3.one * (isBranch ? 1f : 0.7f);
        }
    }

    /// <summary>
    /// Button for the normal upgrades from level 1 to 3, which passes control to the extra upgrades
    /// once level 3 is reached.
    /// </summary>
    public class ItemUpgradeTowerNormal : ItemUpgradeTower_Confirm
    {
        [SerializeField] private GameObject[] levelObjs;
        [SerializeField] private SpriteRenderer spriteRenderer;
        [SerializeField] private TMPro.TextMeshPro textCostUpgrade;
        [SerializeField] private UnityEvent onExtraUpgrade;
        private int costUpgrade;
        private ITower iTower;
        private bool canUpgrade = true;
        protected override void Start()
        {
            base.Start();
            this.gamePlay_Control().AddEventOnChangeMoney(SetState);
        }

        /// <summary>
        /// Normal upgrades stop at level 3, and no tower counts as max.
        /// </summary>
        bool isMaxLevel => iTower != null ? iTower.Level >= 3 : false;
        
        public void Setup(ITower iTower, Sprite icon)
        {
            this.iTower = iTower;
            spriteRenderer.sprite = icon;
            // Reads the next level's cost, so level 2 reads level 3 data. At max, the cost is 0
            // and the text shows +.
            costUpgrade =  !isMaxLevel ? iTower.GetDataWithLevel(iTower.Level + 1).cost : 0;
            textCostUpgrade.text = !isMaxLevel ? costUpgrade.ToString() : "+";
            SetState(this.gamePlay_Control().Money);
            for (int i = 0; i < levelObjs.Length; i++)
            {
                levelObjs[i].SetActive(i < iTower.Level);
            }
        }

        protected override void OnAction(int countAction)
        {
            base.OnAction(countAction);
            if (countAction == 2)
            {
                InvokeAction();
            }
        }

        protected override int countAction
        {
            get => base.countAction;

            set
            {
                value = canUpgrade ? value : Mathf.Min(value, 1);
                // At max level the first tap fires onExtraUpgrade and puts the count back to 0
                // instead of confirming, so a second tap is never reached.
                if (value == 1)
                {
                    if (iTower != null && isMaxLevel)
                    {
                        onExtraUpgrade.Invoke();
                        base.countAction = 0;
                    }
                    else
                    {
                        base.countAction = value;
                    }

                }
                else
                {
                    base.countAction = value;
                }
            }
        }

        private void SetState(int money)
        {
            // Only money decides here; at max the cost is 0, so the item counts as affordable
            // whenever money is 0 or more.
            bool canUpgrade = costUpgrade <= money;
            this.canUpgrade = canUpgrade;
            Color colorText = canUpgrade ? Color.white : new Color(0.7f, 0.7f, 0.7f, 1f);
            textCostUpgrade.faceColor = colorText;
            spriteRenderer.material.SetFloat("_EffectAmount",canUpgrade ? 0 : 1);
            confirmObj.GetComponent<SpriteRenderer>().material.SetFloat("_EffectAmount",canUpgrade ? 0 : 1);
        }
    }
}
