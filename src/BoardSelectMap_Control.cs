/*
 * Forwards a map choice to the BoardSelectMap_Setup on the same object, which is fetched once in
 * Awake.
 */
using UnityEngine;
using TMPro;

public class BoardSelectMap_Control : MonoBehaviour
{
    private BoardSelectMap_Setup boardSelectMap_Setup;

    private void Awake()
    {
        boardSelectMap_Setup = GetComponent<BoardSelectMap_Setup>();
    }

    public void SelectMap(int map)
    {
        boardSelectMap_Setup.Setup(map);
    }

}
