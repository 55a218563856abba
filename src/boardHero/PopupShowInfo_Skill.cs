/*
 * Fills the skill popup with the skill's name, description and large icon, and moves the arrow
 * marker to the skill it describes.
 */
using UnityEngine;

namespace boardHero {
    public class PopupShowInfo_Skill : PopupShowInfo_Base
    {
        [SerializeField] private SpriteRenderer iconSkillRenderer;
        [SerializeField] private GameObject arrowObj;
        [SerializeField] private Transform[] posArrows;

        public void ShowInfo(string title, string describe, Sprite iconSkillLarge, int skillIndex) {
            SetInfoBase(title, describe);
            iconSkillRenderer.sprite = iconSkillLarge;

            // skillIndex is 1-based, so skill 1 uses posArrows[0].
            arrowObj.transform.position = posArrows[skillIndex - 1].position;
        }

    }
}
