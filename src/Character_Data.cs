/*
 * Base for per-character stats. Its characterData is null unless a subclass such as Army_Data
 * overrides it.
 */
using UnityEngine;

public class Character_Data : MonoBehaviour
{
    public virtual CharacterData characterData { get; }
}
