/*
 * Asset describing one hero for menus and spawning. It holds the hero type, display name, cost,
 * icons for the hero and its skills, the skill and hero prefabs, and a voice string.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Hero/Hero Database")]
public class HeroDatabase : ScriptableObject {
    public hero.TypeHero typeHero;
    public Sprite largeIconHero;
    public string nameHero;
    public int costHero;
    public Sprite iconHero;
    public Sprite iconSkill1;
    public Sprite iconSkill2;
    public Sprite[] iconLargeSkills;
    public GameObject objSkill1;
    public GameObject objSkill2;
    public GameObject heroSource;
    public string voice;
}
