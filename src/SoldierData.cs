/*
 * Army data asset for soldiers; it adds no fields.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Soldier/SoldierData")]
public class SoldierData : ArmyData {
    
}
