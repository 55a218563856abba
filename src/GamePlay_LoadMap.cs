/*
 * Spawns the prefab for the current map at the world origin during Awake, before any Start in the
 * scene runs.
 */
using UnityEngine;

public class GamePlay_LoadMap : MonoBehaviour
{
    private void Awake()
    {
        LoadMap();
    }
    void LoadMap()
    {
        Instantiate(Resources.Load("MapGame/Map" + GameSetup.map), Vector3.zero, Quaternion.identity);
    }
}
