/*
 * Shows the sell amount, coloured yellow, in place of @, so 75 reads +75 GCOIN.
 */
using UnityEngine;

namespace showInfo
{
    public class ShowInfoSell : MonoBehaviour
{
    [SerializeField] private TMPro.TextMeshPro textDescription;

    private string description = "+@ GCOIN";

    public void SetValue(int moneyDisplay)
    {
        textDescription.text = description.Replace("@", "<color=yellow>"+moneyDisplay+"</color>");
    }
}
}
