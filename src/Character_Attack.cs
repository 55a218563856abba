/*
 * Holds the current opponent and filters targets by movement type. isInListCanAttack reads the
 * target's characterData.typeMove through ICharacter_Data and checks it against listCanAttack.
 */
using System.Collections.Generic;
using UnityEngine;

public class Character_Attack : MonoBehaviour
{
    public GameObject opponent { get; set; }

    public bool hasOpponent { get; set; }

    [SerializeField] List<TypeCharacterMove> listCanAttack = new List<TypeCharacterMove>();

    TypeCharacterMove GetTypeMove(GameObject opponent)
    {
        return opponent.GetComponent<ICharacter_Data>().characterData.typeMove;
    }

    protected bool isInListCanAttack(GameObject opponent)
    {
        return listCanAttack.Contains(GetTypeMove(opponent));
    }
}
