/*
 * Fills the intrinsic popup with the description and three tier lines whose text and icons are
 * drawn as reached or not reached, according to the hero's intrinsic level.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

namespace boardHero {
    public class PopupShowInfo_Intrinsic : PopupShowInfo_Base
    {
        [SerializeField] private TextMeshPro textDescribeIntrinsic1;
        [SerializeField] private TextMeshPro textDescribeIntrinsic2;
        [SerializeField] private TextMeshPro textDescribeIntrinsic3;

        [SerializeField] private Renderer iconIntrinsic1;
        [SerializeField] private Renderer iconIntrinsic2;
        [SerializeField] private Renderer iconIntrinsic3;




        public void ShowInfo(string title, string describe, string describeIntrinsic1, string describeIntrinsic2, string describeIntrinsic3, int countPoint) {
            SetInfoBase(title, describe);

            textDescribeIntrinsic1.text = describeIntrinsic1;
            textDescribeIntrinsic2.text = describeIntrinsic2;
            textDescribeIntrinsic3.text = describeIntrinsic3;

            // One colour marks tiers that are reached and the other tiers not yet reached.
            Color colorActive = new Color(1, 0.9019608f, 0.5529412f, 1);
            Color colorUnActive = new Color(0.7372549f, 0.69803923f, 0.6313726f, 1);

            // Tiers are reached above 2, 7 and 11, that is at levels 3, 8 and 12; a level of 8
            // colours the first two as active and the third as inactive.
            textDescribeIntrinsic1.color = countPoint > 2 ? colorActive : colorUnActive;
            textDescribeIntrinsic2.color = countPoint > 7 ? colorActive : colorUnActive;
            textDescribeIntrinsic3.color = countPoint > 11 ? colorActive : colorUnActive;

            // Uses the same convention as the hero list: effect amount 0 for reached tiers and 1
            // for the rest.
            iconIntrinsic1.material.SetFloat("_EffectAmount", countPoint > 2 ? 0 : 1);
            iconIntrinsic2.material.SetFloat("_EffectAmount", countPoint > 7 ? 0 : 1);
            iconIntrinsic3.material.SetFloat("_EffectAmount", countPoint > 11 ? 0 : 1);

        }

    }
}
