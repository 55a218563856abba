/*
 * Fills a tower info panel. Title and description are looked up in LanguageManager by prefixed
 * keys, while damage and attack speed are written as numbers with unit suffixes.
 */
using language;
using mainCamera;
using UnityEngine;

namespace showInfo
{
    public class ShowInfoTowerUpgrade : MonoBehaviour
{
    [SerializeField] private TMPro.TextMeshPro textTitle;
    [SerializeField] private TMPro.TextMeshPro textDescription;
    [SerializeField] private TMPro.TextMeshPro textDamage;
    [SerializeField] private TMPro.TextMeshPro textSpeedAtk;


    private string keyNameTower = "nameTower-";
    private string keyDescription = "descriptionTower-";


    public void SetValue(string title ,float damage, float speedAttack, string description)
    {
        textTitle.text = LanguageManager.GetText(keyNameTower + title);
        // The key joins the prefix, title and description argument with no separator. For example,
        // title Archer with description 2 looks up descriptionTower-Archer2.
        textDescription.text = LanguageManager.GetText(keyDescription + title + description);
        textDamage.text = damage +" hp/atk";
        textSpeedAtk.text = Extension.Round(speedAttack,2)+" atk/s";
    }
}
}
