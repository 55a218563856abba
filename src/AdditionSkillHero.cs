/*
 * Lets the player trigger one of the hero's two skills from a UI slot, where skillIndex 1 selects
 * skill 1 and any other value reads skill 2's timings. SetHero must run first: it stores the hero
 * and its data, picks the matching Hero_Skill, and may instantiate a hidden skill object from the
 * database. Without that object, Select fires the skill straight away at Vector3.zero. With it,
 * the object is handed out through CreateItem, and its onAction fires the skill at the object's
 * position. On both paths onUseSkill is rebound so the reload UI starts with the current skill and
 * reload times.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using hero;

public class AdditionSkillHero : MonoBehaviour, IAdditionManager
{
    [SerializeField] private int skillIndex;
    [SerializeField] private GameObject selected;
    [SerializeField] private HeroUI_ReloadSkill heroUI_ReloadSkill;
    [SerializeField] private Camera cameraView;
    private GameObject objSkill;
    private Hero_Skill hero_Skill;
    /// <summary>
    /// Availability lives in the reload UI's flag, which SetHero sets to true; CanGet returns this
    /// same value.
    /// </summary>
    private bool isHasSkill => heroUI_ReloadSkill.isHasSkill;
    private HeroData heroData;
    private IHero iHero;

    void Awake()
    {
        Reset();
    }
    /// <summary>
    /// Re-activates and returns the object made in SetHero, or returns null when the database had
    /// no object for this skill.
    /// </summary>
    public GameObject CreateItem()
    {
        if (objSkill != null)
        {
            objSkill.SetActive(true);
        }
        return objSkill;
    }
    /// <summary>
    /// Needs heroData from SetHero; skillIndex 2, 0 or any value other than 1 all read timeSkill2.
    /// </summary>
    public float timeSkill
    {
        get
        {
            return skillIndex == 1 ? heroData.timeSkill1 : heroData.timeSkill2;
        }
    }
    public float timeReload
    {
        get
        {
            return skillIndex == 1 ? heroData.timeReloadSkill1 : heroData.timeReloadSkill2;
        }
    }
    /// <summary>
    /// Fires here only when no skill object exists; with an object, firing waits for
    /// ObjectSkillHero.Action to call the lambda set in SetHero.
    /// </summary>
    public void Select()
    {
        if (!objSkill)
        {
            if (isHasSkill)
            {
                if (iHero.canControl)
                {
                    // Rebound before each Action so the reload UI gets this slot's timings when
                    // the skill is actually used.
                    hero_Skill.onUseSkill =
                    () =>
                    {
                        heroUI_ReloadSkill.ReloadSkill(timeSkill, timeReload);
                    };
                    hero_Skill.Action(Vector3.zero, timeSkill);
                }
            }
        }
        // The highlight shows exactly when a skill object exists, through UnityEngine.Object's
        // bool conversion, whether or not the skill fired.
        selected.SetActive(objSkill);
    }
    public void Reset()
    {
        selected.SetActive(false);
    }
    public bool CanGet()
    {
        return isHasSkill;
    }
    public float zItemMove
    {
        get
        {
            return 1;
        }
    }
    public Camera cameraMoveObj
    {
        get
        {
            return cameraView;
        }
    }
    public int countTimes
    {
        get
        {
            return 1;
        }
    }

    /// <summary>
    /// Each call instantiates a fresh skill object; skillIndex values other than 1 or 2 assign
    /// neither hero_Skill nor objSkill.
    /// </summary>
    public void SetHero(IHero iHero, HeroDatabase heroDatabase)
    {
        this.iHero = iHero;
        heroData = iHero.heroData;
        if (skillIndex == 1)
        {
            hero_Skill = iHero.SkillHero.hero_Skill1;
            if (heroDatabase.objSkill1)
            {
                objSkill = Instantiate(heroDatabase.objSkill1);
                // Starts hidden; CreateItem shows it when the player takes it.
                objSkill.SetActive(false);
            }
        }
        else if (skillIndex == 2)
        {
            hero_Skill = iHero.SkillHero.hero_Skill2;
            if (heroDatabase.objSkill2)
            {
                objSkill = Instantiate(heroDatabase.objSkill2);
                objSkill.SetActive(false);
            }
        }
        if (objSkill)
        {
            // The prefab must carry ObjectSkillHero, which runs this lambda and then hides itself,
            // so the skill is aimed at where the object was placed.
            objSkill.GetComponent<ObjectSkillHero>().onAction =
            () =>
            {
                if (iHero.canControl)
                {
                    hero_Skill.onUseSkill =
                    () =>
                    {
                        heroUI_ReloadSkill.ReloadSkill(timeSkill, timeReload);
                    };
                    hero_Skill.Action(objSkill.transform.position, timeSkill);
                }
            };
        }
        // Without this flag CanGet is false and Select does nothing.
        heroUI_ReloadSkill.isHasSkill = true;
    }

    public void ResetSkill()
    {
        heroUI_ReloadSkill.ResetSkill();
    }
}
