/*
 * Spawns or respawns the hero and wires it to the panel. The first call loads the HeroDatabase
 * named after GameSetup.heroUsed from Resources and instantiates its prefab; later calls reuse
 * that object. On death the panel greys out and HeroUI_RebornHero counts down, then calls
 * CreateHero again, which closes the respawn loop.
 */
using map;
using UnityEngine;

public class HeroUI_Instantiate : MonoBehaviour
{
    [SerializeField] private AdditionMoveHero additionMoveHero;
    [SerializeField] private AdditionSkillHero[] additionSkillHeros;
    private HeroUI_Control heroUI_Control;
    private HeroDatabase heroDatabase;

    private void Awake() {
        heroUI_Control = GetComponent<HeroUI_Control>();
    }

    private void Start() {
        CreateHero();
    }

    public GameObject hero{get; set;}
    
    public void CreateHero(){
        // Only the first creation loads data and sets icons; heroDatabase stays cached for the
        // skill buttons below.
        if(!hero){
            heroDatabase = Resources.Load<HeroDatabase>(GameSetup.heroUsed.ToString());
            hero = Instantiate(heroDatabase.heroSource);
            heroUI_Control.SetDisplay(heroDatabase.iconHero , heroDatabase.iconSkill1 , heroDatabase.iconSkill2);
        }
        hero.SetActive(true);
        hero.transform.position = Map_Sub.Instance.PosInitHero.position;
        IHero iHero = hero.GetComponent<IHero>();
        iHero.AddEventOnChangeHp(SetpercentBlood);
        // The health handler is added before Init, so any health change Init raises already
        // reaches the bar.
        iHero.Init();
        iHero.AddEventOnDie(()=>{
            heroUI_Control.ActiveHero(false);
            heroUI_Control.Reborn(iHero.heroData.timeReborn);
            foreach (var item in additionSkillHeros)
            {
                item.ResetSkill();
            }
        });
        heroUI_Control.ActiveHero(true);
        additionMoveHero.SetHero(hero);
        foreach (AdditionSkillHero item in additionSkillHeros)
        {
            item.SetHero(iHero , heroDatabase);
        }
    }

    private void SetpercentBlood(float percent)
    {
        heroUI_Control.SetPercentBlood(percent);
    }
}
