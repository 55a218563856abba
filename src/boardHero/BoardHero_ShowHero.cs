/*
 * Drives the hero detail panel: tapping a HeroItem shows that hero's level, experience, skills and
 * buy or select controls, and tapping the same item again makes it the hero in use. Hero level,
 * skill levels, upgrade points and the hero in use live in StaticData keyed by hero type, and gems
 * live in MenuManager; this class reads and writes them and redraws. heroItem and heroDatabase
 * hold the current selection and are set by Start from heroItemInit, before any button handler can
 * use them. Icon changes go through a flash coroutine that swaps the sprite at the top of its
 * ramp.
 */
using language;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UIButton;
using UnityEngine;

namespace boardHero {
    public class BoardHero_ShowHero : MonoBehaviour
    {
        [SerializeField] private HeroItem heroItemInit;

        [Header("Info hero:")]
        [SerializeField] private TextMeshPro textLevel;
        [SerializeField] private TextMeshPro textExpCurrent;
        [SerializeField] private GameObject expBar;
        [SerializeField] private TextMeshPro textNameHero;
        [SerializeField] private SpriteRenderer iconPreview;
        [SerializeField] private GameObject buttonSelect;
        [SerializeField] private GameObject textSelected;
        [SerializeField] private GameObject buttonUnlockHero;
        [SerializeField] private TextMeshPro textCostHero;
        [SerializeField] private ShowAvatarHero showAvatarHero;

        [Header("Info skill:")]
        [SerializeField] private Transform[] skillDisplays;
        [SerializeField] private SpriteRenderer iconHero;
        [SerializeField] private SpriteRenderer iconSkill1;
        [SerializeField] private SpriteRenderer iconSkill2;
        [SerializeField] private TextMeshPro textNameIntrinsic;
        [SerializeField] private TextMeshPro textNameSkill1;
        [SerializeField] private TextMeshPro textNameSkill2;
        [SerializeField] private ButtonAvatar buttonUpgradeIntrinsic;
        [SerializeField] private ButtonAvatar buttonUpgradeSkill1;
        [SerializeField] private ButtonAvatar buttonUpgradeSkill2;
        [SerializeField] private TextMeshPro textCountPointUpgrade;


        /// <summary>
        /// Upgrade points are stored per hero type, so the count follows whichever hero is shown.
        /// </summary>
        private int countPointUpgrade {
            get {
                return StaticData.GetPointUpgradeSkillHero(heroDatabase.typeHero);
            }
            set {
                StaticData.SetPointUpgradeSkillHero(heroDatabase.typeHero, value);
            }
        }

        /// <summary>
        /// Level of the shown hero, read once in ShowHero; ResetSkill uses it to rebuild the
        /// points.
        /// </summary>
        private int levelHero;
        private HeroItem heroItem;
        private HeroDatabase heroDatabase;
        /// <summary>
        /// There is one coroutine handle per icon, so a flash on one icon never stops a flash on
        /// another.
        /// </summary>
        private Coroutine changeSprControl;
        private Coroutine changeSprIconNormal;
        private Coroutine changeSprIconSkill1;
        private Coroutine changeSprIconSkill2;

        [SerializeField] private BoardConfirm boardConfirm;

        [SerializeField] private PopupShowInfo_Intrinsic popupShowInfo_Intrinsic;
        [SerializeField] private PopupShowInfo_Skill popupShowInfo_Skill;
        

        private void Start() {
            ShowHero(heroItemInit);
        }

        public void ShowHero(HeroItem heroItem) {
            // Inactive slots, those set up without a HeroDatabase, are ignored.
            if (heroItem.Active) {
                if (this.heroItem != null) {
                    this.heroItem.Selected(false);
                }

                // heroDatabase is switched before the same-item check because UseHero reads it; at
                // that point this.heroItem still equals the tapped item, so a second tap makes
                // that hero the one in use.
                this.heroDatabase = heroItem.heroDatabase;

                if(heroItem == this.heroItem){
                    UseHero();
                }
                
                this.heroItem = heroItem;
                heroItem.Selected(true);

                levelHero = StaticData.GetLevelHero(heroDatabase.typeHero);

                ShowInfo();

                AudioManager.PlaySoundStatic(heroDatabase.voice);
            }

        }

        private void ShowInfo() {
            ChangeSpr(ref changeSprControl, iconPreview, heroDatabase.largeIconHero);

            // show info:
            textLevel.text = levelHero.ToString();
            int expExtra = StaticData.GetExpExtra(heroDatabase.typeHero);
            int expLevel = StaticData.GetExpForLevel(heroDatabase.typeHero, levelHero);
            textExpCurrent.text = expExtra.ToString() + "/" + expLevel.ToString();
            // Multiplying by 1f forces float division, so 30 of 120 experience scales the bar to
            // 0.25 rather than 0.
            expBar.transform.localScale = new Vector3(expExtra * 1f / expLevel, 1, 1);

            textNameHero.text = heroDatabase.nameHero;

            // For a bought hero, exactly one of the select button and the selected label shows;
            // for a locked hero neither shows and the unlock button appears instead.
            buttonSelect.SetActive(heroItem.IsBoughtHero && !(StaticData.heroUsed == heroDatabase.typeHero));
            textSelected.SetActive(heroItem.IsBoughtHero && (StaticData.heroUsed == heroDatabase.typeHero));

            buttonUnlockHero.SetActive(!heroItem.IsBoughtHero);
            textCostHero.text = heroDatabase.costHero.ToString();


            // Show info skills:
            iconHero.sprite = heroDatabase.iconHero;
            iconSkill1.sprite = heroDatabase.iconSkill1;
            iconSkill2.sprite = heroDatabase.iconSkill2;
            ShowInfoSkill();
        }

        private void ShowInfoSkill() {
            textCountPointUpgrade.text = countPointUpgrade.ToString();

            // Skill index 0 is the intrinsic, and 1 and 2 are the two skills.
            SetDisplayLevelSkill(0);
            SetDisplayLevelSkill(1);
            SetDisplayLevelSkill(2);

            textNameIntrinsic.text = LanguageManager.GetText("intrinsic");
            textNameSkill1.text = LanguageManager.GetText("nameSkill1-" + heroDatabase.typeHero.ToString());
            textNameSkill2.text = LanguageManager.GetText("nameSkill2-" + heroDatabase.typeHero.ToString());

            ActiveButtonUpgrade(buttonUpgradeIntrinsic, canUpgrade(0));
            ActiveButtonUpgrade(buttonUpgradeSkill1, canUpgrade(1));
            ActiveButtonUpgrade(buttonUpgradeSkill2, canUpgrade(2));
        }


        private void SetDisplayLevelSkill(int skillIndex) {
            int levelSkill = GetLevelSkill(skillIndex);
            // Child i is shown when i is below the level, so level 3 shows children 0, 1 and 2 and
            // hides the rest.
            for (int i = 0; i < skillDisplays[skillIndex].childCount; i++) {
                skillDisplays[skillIndex].GetChild(i).gameObject.SetActive(i < levelSkill);
            }
        }

        /// <summary>
        /// Stops the flash still running on the field passed in and stores the new one there.
        /// </summary>
        private void ChangeSpr(ref Coroutine control, SpriteRenderer render, Sprite sprite) {
            // ChangeSpr takes the field by ref so that each icon's own handle is replaced.
            if (control != null) {
                StopCoroutine(control);
            }
            control = StartCoroutine(ChangeSprControl(render, sprite));
        }

        /// <summary>
        /// Steps of 0.1 give about ten frames up and ten down, and the sprite is swapped at the top
        /// of the ramp, between the two halves.
        /// </summary>
        private IEnumerator ChangeSprControl(SpriteRenderer render, Sprite sprite) {
            float strength = 0;
            while (strength < 1) {
                render.material.SetFloat("_Strength", strength);
                strength += 0.1f;

                yield return null;
            }

            render.sprite = sprite;

            while (strength > 0) {
                render.material.SetFloat("_Strength", strength);
                strength -= 0.1f;

                yield return null;
            }
        }

        private void ActiveButtonUpgrade(ButtonAvatar button, bool active) {
            // Sprite 0 marks an upgrade that is possible and sprite 1 one that is not.
            button.SetSprite(active ? 0 : 1);
        }


        private int GetLevelSkill(int skillIndex) {
            return StaticData.GetLevelSkillHero(heroDatabase.typeHero, skillIndex);
        }

        private void SetLevelSkill(int skillIndex, int level) {
            StaticData.SetLevelSkillHero(heroDatabase.typeHero, skillIndex, level);
        }

        private bool canUpgrade(int skillIndex) {
            // An upgrade needs a bought hero, a skill level below the cap of 12, and at least one
            // point.
            return heroItem.IsBoughtHero && (GetLevelSkill(skillIndex) < 12) && (countPointUpgrade > 0);
        }


        public void UpgradeSkill(int skillIndex) {
            if (canUpgrade(skillIndex)) {
                int levelSkill = GetLevelSkill(skillIndex);
                levelSkill++;

                // The point is spent and the new level is written only after canUpgrade passed, so
                // a level can reach 12 at most.
                countPointUpgrade--;
                SetLevelSkill(skillIndex, levelSkill);

                if (skillIndex == 0) {
                    ChangeSpr(ref changeSprIconNormal, iconHero, heroDatabase.iconHero);
                }else if(skillIndex == 1) {
                    ChangeSpr(ref changeSprIconSkill1, iconSkill1, heroDatabase.iconSkill1);
                }else if(skillIndex == 2) {
                    ChangeSpr(ref changeSprIconSkill2, iconSkill2, heroDatabase.iconSkill2);
                }

                // Redraws the pips, the point count and all three buttons, since spending the last
                // point disables the other two as well.
                ShowInfoSkill();


                AudioManager.PlaySoundStatic("BoardHero_Upgrade");
            }
            else {
                AudioManager.PlaySoundStatic("BoardHero_UpgradeFail");
            }

        }


        public void ResetSkill() {
            // Refunds three points per hero level whatever was spent, so a level 5 hero always
            // gets 15 points back.
            countPointUpgrade = levelHero * 3;


            SetLevelSkill(0, 0);
            SetLevelSkill(1, 0);
            SetLevelSkill(2, 0);

            ChangeSpr(ref changeSprIconNormal, iconHero, heroDatabase.iconHero);
            ChangeSpr(ref changeSprIconSkill1, iconSkill1, heroDatabase.iconSkill1);
            ChangeSpr(ref changeSprIconSkill2, iconSkill2, heroDatabase.iconSkill2);

            ShowInfoSkill();


            AudioManager.PlaySoundStatic("BoardHero_Reset");
        }



        // manager buy/recive hero:

        private int Gems {
            get {
                return MenuManager.Gems;
            }
            set {
                MenuManager.Gems = value;
            }
        }

        private bool canBuy {
            get {
                return enoughGems;
            }
        }

        /// <summary>
        /// Buying needs only enough gems; a cost equal to the current total is allowed.
        /// </summary>
        private bool enoughGems {
            get {
                return heroDatabase.costHero <= Gems;
            }
        }

        public void UnlockHero() {
            if (canBuy) {
                string[] requestString = LanguageManager.GetText("requestBuyHero").Split('@');
                // The localized request must contain an '@': the cost is inserted between the text
                // before and after it, inside TextMeshPro size and colour tags, and a text without
                // '@' has no second part to index.
                boardConfirm.Confirm(requestString[0] + "\n" + "<size=4.5><color=white>" + heroDatabase.costHero.ToString() + requestString[1] + "</color></size>", () => {
                    // Gems are deducted and the hero unlocked only when the player confirms; the
                    // slot's setter also updates its look.
                    Gems -= heroDatabase.costHero;

                    StaticData.UnlockHero(heroDatabase.typeHero);
                    heroItem.IsBoughtHero = true;
                    ShowInfo();

                }, null);
            }
            else {
                if (!enoughGems) {
                    boardConfirm.Confirm(LanguageManager.GetText("gemsRequest"), () => {
                        Menu_BoardManager.Instance.OpenBoardShop();
                    }, null);
                }
            }
        }


        public void UseHero() {
            // Locked heroes cannot become the hero in use; for them the call does nothing.
            if (heroItem.IsBoughtHero) {
                StaticData.heroUsed = heroDatabase.typeHero;
                ShowInfo();

                // The menu avatar is updated here directly, so it matches the new choice at once.
                showAvatarHero.Setup(heroDatabase.iconHero);
            }

        }


        // Info skill:
        public void ShowInfoIntrinsic() {
            // Localization keys are built from the hero type's enum name, such as
            // "describeIntrinsic1-" followed by that name.
            string title = LanguageManager.GetText("intrinsic");
            string describle = LanguageManager.GetText("describeIntrinsic-" + heroDatabase.typeHero.ToString());
            string describleIntrinsic1 = LanguageManager.GetText("describeIntrinsic1-" + heroDatabase.typeHero.ToString());
            string describleIntrinsic2 = LanguageManager.GetText("describeIntrinsic2-" + heroDatabase.typeHero.ToString());
            string describleIntrinsic3 = LanguageManager.GetText("describeIntrinsic3-" + heroDatabase.typeHero.ToString());

            popupShowInfo_Intrinsic.gameObject.SetActive(true);
            // The intrinsic level is passed as the count that the popup compares against its tier
            // thresholds.
            popupShowInfo_Intrinsic.ShowInfo(title, describle, describleIntrinsic1, describleIntrinsic2, describleIntrinsic3, GetLevelSkill(0));

            AudioManager.PlaySoundStatic("BoardHero_ShowInfoSkill");
        }


        /// <summary>
        /// Unlike the parameterless ShowInfoSkill, which redraws the panel, this opens the popup;
        /// skillIndex here is 1 or 2, matching the key names and the iconLargeSkills[skillIndex -
        /// 1] lookup.
        /// </summary>
        public void ShowInfoSkill(int skillIndex) {
            string title = LanguageManager.GetText("nameSkill" + skillIndex + "-" + heroDatabase.typeHero.ToString());
            string describe = LanguageManager.GetText("describeSkill" + skillIndex + "-" + heroDatabase.typeHero.ToString());
            Sprite iconSkillLarge = heroDatabase.iconLargeSkills[skillIndex - 1];

            popupShowInfo_Skill.gameObject.SetActive(true);
            popupShowInfo_Skill.ShowInfo(title, describe, iconSkillLarge, skillIndex);

            AudioManager.PlaySoundStatic("BoardHero_ShowInfoSkill");
        }


    }
}
