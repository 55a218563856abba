/*
 * Scales the blood bar along x to the health fraction and shows the blood object only between
 * empty and full. For example, 0.5 shows it, while 0 and 1 hide it.
 */
using UnityEngine;

public class Character_Display : MonoBehaviour
{
    [SerializeField] GameObject bloodBar;
    [SerializeField] GameObject blood;

    public virtual void SetPercentBloodBar(float percent)
    {
        bloodBar.transform.localScale = new Vector3(percent, 1, 1);
        ActiveBlood(percent > 0 && percent < 1);
    }

    protected void ActiveBlood(bool active)
    {
        blood.SetActive(active);
    }
}
