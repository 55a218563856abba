/*
 * Shared base for the hero info popups: it sets the title and description, and hides the popup on
 * any left mouse press while the popup is active.
 */
using TMPro;
using UnityEngine;

namespace boardHero {
    public class PopupShowInfo_Base : MonoBehaviour
    {
        [SerializeField] private TextMeshPro textTitle;
        [SerializeField] private TextMeshPro textDescribe;

        protected void SetInfoBase(string title, string describe) {
            textTitle.text = title;
            textDescribe.text = describe;
        }

        private void Update() {
            // Update runs only while the object is active, so the check stops once the popup is
            // hidden.
            if (Input.GetMouseButtonDown(0)) {
                gameObject.SetActive(false);
            }
        }

    }
}
