/*
 * Turns a tower land's soldiers into one move-command source. Select and Reset toggle selection of
 * all soldiers on the land. CreateItem returns the shared marker from slot 1, with that land
 * attached.
 */
using soldier;
using UnityEngine;

public class AdditionMoveSoldier : MonoBehaviour, IAdditionManager
{
    private Soldier_Control soldier_Control;

    /// <summary>
    /// Read from Soldier_Control on every access, so it always follows the control's current land.
    /// </summary>
    private ITowerLand iTowerLand => soldier_Control.iTowerLand;

    private GameObject objMove;

    private void Awake()
    {
        soldier_Control = GetComponent<Soldier_Control>();
    }

    private void Start()
    {
        objMove = StaticObj.Instance.listObj[1];
    }

    public GameObject CreateItem()
    {
        objMove.SetActive(true);
        objMove.GetComponent<MoveSoldierObj>().iTowerLand = iTowerLand;
        return objMove;
    }

    public void Select()
    {
        iTowerLand.SelectAllSoldier(true);
    }

    public void Reset()
    {
        iTowerLand.SelectAllSoldier(false);
    }

    /// <summary>
    /// Follows the soldier's own canMove flag.
    /// </summary>
    public bool CanGet() => soldier_Control.canMove;

    public float zItemMove => 5;

    public Camera cameraMoveObj => CameraManager.GetCamera("main");

    public int countTimes => 1;
}
