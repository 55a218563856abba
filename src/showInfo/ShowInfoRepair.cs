/*
 * Writes the repair line, with the percentage in red and the cost in yellow. For example, 40 and
 * 120 read FIXED 40% - 120 GCOIN, with 40 red and 120 yellow.
 */
using UnityEngine;

namespace showInfo
{
public class ShowInfoRepair : MonoBehaviour
{
    [SerializeField] private TMPro.TextMeshPro textDescription;

    private string description = "FIXED @%";

    
    public void SetValue(int percent, int costRepair)
    {
        textDescription.text = description.Replace("@", "<color=red>" + percent + "</color>") + " - <color=yellow>" + costRepair + "</color> GCOIN";
    }
}
}
