/*
 * Turns a hero into a move-command source. Select and Reset toggle an optional highlight object
 * and the hero's range display. CreateItem shows the shared move marker and binds it to the hero.
 * SetHero must run before the other members, because they read iHero; it also leaves the hero
 * unselected.
 */
using soldier;
using UnityEngine;

public class AdditionMoveHero : MonoBehaviour, IAdditionManager
{
    [SerializeField]
    private GameObject selected;

    private GameObject objMove;
    private IHero      iHero;

    private GameObject hero;

    private void Start()
    {
        // Slot 0 holds the hero marker. It is read once here, so every CreateItem call returns
        // this same object.
        objMove = StaticObj.Instance.listObj[0];
    }

    public GameObject CreateItem()
    {
        objMove.SetActive(true);
        objMove.GetComponent<MoveHeroObj>()
               .SetHero(hero);
        return objMove;
    }

    public void Select()
    {
        if (selected)
        {
            selected.SetActive(true);
        }

        iHero.ShowRanger(true);
    }

    public void Reset()
    {
        if (selected)
        {
            selected.SetActive(false);
        }

        iHero.ShowRanger(false);
    }

    /// <summary>
    /// A move can start only while the hero reports it can be controlled.
    /// </summary>
    public bool    CanGet()         => iHero.canControl;
    public float   zItemMove        => 5;
    public Camera  cameraMoveObj    => CameraManager.GetCamera("main");
    public int     countTimes       => 1;

    public void SetHero(GameObject hero)
    {
        this.hero = hero;
        iHero     = hero.GetComponent<IHero>();
        Reset();
    }
}
