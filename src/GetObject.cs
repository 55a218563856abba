/*
 * Lets the player pick a slot that implements IAdditionManager with the mouse, then drag and drop
 * the item it creates. A press raycasts through each view camera in turn and passes any manager it
 * hits to the iAdditionManager setter, which selects it if CanGet allows. Assigning null while a
 * manager is selected instead asks that manager for an item. That happens when the player drags
 * more than 0.3 units from the press point or presses on empty space. While an item exists, Update
 * moves it under the pointer and a release drops it. Losing Active or a focus change drops it at
 * once.
 */
using UnityEngine;

public class GetObject : MonoBehaviour
{
    [SerializeField]
    private Camera[] allCameraView;
    private Camera cameraView;
    private Camera cameraMoveObj;

    [SerializeField]
    GamePlay_GameState gamePlay_GameState;

    IAdditionManager iA;
    /// <summary>
    /// The collider of the last pressed manager; at drop time it decides between Action and Cancel.
    /// </summary>
    Collider2D colSelected;
    Vector3 downPos;
    Collider2D colSave;
    float z;
    Vector3 posObjMove;

    GameObject objectMove;
    IAddition iAObjectMove;

    /// <summary>
    /// With the default of 0, the raycast hits no layer until a mask is set in the Inspector.
    /// </summary>
    [SerializeField]
    LayerMask layerMask = 0;

    bool active = true;
    public bool Active {
        get {
            // Input is handled only while the game is playing, no tower action is running, and the
            // local flag allows it.
            return gamePlay_GameState.gameState == GamePlay_GameState.GameState.playing && !SelectTower.isAction && active;
        }
        set {
            active = value;
        }
    }

    /// <summary>
    /// A one-element buffer, so only the first hit of each raycast is used.
    /// </summary>
    RaycastHit2D[] hits = new RaycastHit2D[1];

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Registers a check that is true only while no manager is selected.
        camera_Sub.AddEventDragScreen(() => iAdditionManager == null);
    }

    void Update()
    {
        if (Active)
        {
            Control();

            MoveObject();
        }
        else
        {
            // Drops any held item as soon as input is no longer allowed.
            DropAction();
        }
    }
    public static GetObject Instance = null;
    /// <summary>
    /// Reads the instance that Awake assigns.
    /// </summary>
    public static bool isAction {
        get {
            return Instance.iAdditionManager != null;
        }
    }

    public IAdditionManager iAdditionManager {
        get {
            return iA;
        }
        set {
            if (iA != null && value != null)
            {
                iA.Reset();
            }
            // Assigning the selected manager again clears the selection. After that nothing below
            // matches, so no item is created.
            if (iA == value)
            {
                value = null;
                iA = null;
            }

            // A new manager replaces the current one when either camera is missing or the new
            // camera's depth is at least the current one's. For example, depth 1 replaces depth 0,
            // but depth 0 against depth 1 falls to the branch below and creates an item from the
            // current manager.
            if (value != null && (iA == null || value.cameraMoveObj == null || iA.cameraMoveObj == null || value.cameraMoveObj.depth >= iA.cameraMoveObj.depth))
            {
                if (value.CanGet())
                {
                    value.Select();
                    iA = value;
                }
                else
                {
                    // A manager that cannot give an item clears the selection instead of being
                    // selected.
                    iA = null;
                }
            }
            else if (iA != null)
            {
                objectMove = iA.CreateItem();
                if (objectMove)
                {
                    cameraView = iA.cameraMoveObj;
                    iAObjectMove = objectMove.GetComponent<IAddition>();
                    z = iA.zItemMove;
                    posObjMove = mousePosition;
                    // The item takes the manager's z, for example -2 for hell fire, so it sits in
                    // front of the scene.
                    posObjMove.z = z;
                    objectMove.transform.position = posObjMove;
                }
                else
                {
                    iA.Reset();
                    iA = null;
                }
            }
        }
    }

    void Control()
    {
        if (Input.GetMouseButtonDown(0))
        {
            colSave = GetCol();
            if (colSave)
            {
                if (colSave.GetComponent<IAdditionManager>() != null)
                    iAdditionManager = colSave.GetComponent<IAdditionManager>();
                if (colSave.GetComponent<IAdditionManager>() != null)
                {
                    colSelected = colSave;
                }
                // The press point is kept so that Control can measure the drag distance from it.
                downPos = mousePosition;
            }
            else
            {
                // Pressing empty space with a manager selected assigns null, which creates the
                // item there.
                iAdditionManager = null;
            }
        }
        // Dragging more than 0.3 world units from the press point with a manager held turns the
        // press into a drag of a new item.
        if (objectMove == null && Input.GetMouseButton(0) && iAdditionManager != null && Vector3.Distance(mousePosition, downPos) > 0.3f)
        {
            iAdditionManager = null;
        }
    }
    Collider2D GetCol()
    {
        // Cameras are tried in array order. The first camera with a hit becomes cameraView, which
        // mousePosition then uses.
        for (int i = 0; i < allCameraView.Length; i++)
        {
            Ray r = allCameraView[i].ScreenPointToRay(Input.mousePosition);
            if (Physics2D.RaycastNonAlloc(r.origin, r.direction, hits, 100f, layerMask) > 0)
            {
                cameraView = allCameraView[i];
                return hits[0].collider;
            }
        }
        return null;
    }
    Vector3 mousePosition {
        get {
            return cameraView.ScreenToWorldPoint(Input.mousePosition);
        }
    }
    Vector3 mouseObjPosition {
        get {
            return cameraMoveObj.ScreenToWorldPoint(Input.mousePosition);
        }
    }
    mainCamera.Camera_Sub camera_Sub {
        get {
            return mainCamera.Camera_Sub.Instance;
        }
    }

    void MoveObject()
    {
        if (objectMove != null)
        {
            posObjMove = mousePosition;
            posObjMove.z = z;
            objectMove.transform.position = posObjMove;
            iAObjectMove.OnDrag();

            camera_Sub.MoveScreenToMouse();

            if (Input.GetMouseButtonUp(0))
            {
                DropAction();
            }
        }
    }
    void DropAction()
    {
        if (objectMove)
        {
            // Raycasts again at release. Ending over a different collider, or none, triggers
            // Action; ending over the slot that was pressed cancels.
            if (colSelected != GetCol())
            {
                iAObjectMove.Action();
            }
            else
            {
                iAObjectMove.Cancel();
            }
            objectMove = null;

            // With countTimes of 1, which every manager shown here returns, the selection ends
            // after a single drop.
            if (iA != null && iA.countTimes <= 1)
            {
                iA.Reset();
                iA = null;
            }
        }
    }

    #region CHECK GET LOSE FOCUS
    /// <summary>
    /// Unity calls this both when focus is gained and when it is lost, and a held item is dropped
    /// either way.
    /// </summary>
    void OnApplicationFocus()
    {
        DropAction();
    }
    #endregion
}
