/*
 * Character data for army units, adding an attack check distance and an attack time.
 */
using UnityEngine;

[System.Serializable]
public class ArmyData : CharacterData
{
    public float distanceCheckAttack;

    public float timeAttack = 1;
}
