/*
 * Activates its own object and puts the given description on a TextMeshPro label.
 */
using TMPro;
using UIButton;
using UnityEngine;

public class BoardNotice : MonoBehaviour
{
    [SerializeField] private TextMeshPro describeText;

    public void ShowInfo(string describe)
    {
        gameObject.SetActive(true);
        describeText.text = describe;
    }
}
