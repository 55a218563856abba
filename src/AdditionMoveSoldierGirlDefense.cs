/*
 * Turns a single soldier into a move-command source. It uses marker slot 2, bound to this
 * GameObject, and sends selection to the soldier's own control.
 */
using UnityEngine;
using soldier;
public class AdditionMoveSoldierGirlDefense : MonoBehaviour, IAdditionManager
{
    private Soldier_Control soldier_Control;
    private GameObject objMove;

    /// <summary>
    /// Starts true. While false, CanGet refuses moves even if the soldier itself can move.
    /// </summary>
    private bool active = true;

    public bool Active
    {
        get => active;
        set => active = value;
    }

    private void Awake()
    {
        soldier_Control = GetComponent<Soldier_Control>();
    }
    public GameObject CreateItem()
    {
        objMove.SetActive(true);
        objMove.GetComponent<MoveGirlDefenseObj>().Setsoldier(gameObject);
        return objMove;
    }

    void Start()
    {
        objMove = StaticObj.Instance.listObj[2];
    }

    public void Select()
    {
        soldier_Control.Selected(true);
    }

    public void Reset()
    {
        soldier_Control.Selected(false);
    }

    public bool CanGet()
    {
        // Both conditions must hold: the soldier can move and this source is Active.
        return soldier_Control.canMove && Active;
    }

    public float zItemMove => 5;

    public Camera cameraMoveObj => CameraManager.GetCamera("main");

    public int countTimes => 1;
}
