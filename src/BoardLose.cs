/*
 * Picks one of ten localized lose messages at random, keys ending 1 to 10.
 */
using language;
using TMPro;
using UnityEngine;

public class BoardLose : MonoBehaviour
{
    [SerializeField] private TextMeshPro describe;
    public void ShowBoard(int map)
    {
        describe.text = LanguageManager.GetText("describeOnLoseMap" + Random.Range(1,11));
    }
}
