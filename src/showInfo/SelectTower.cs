/*
 * Handles clicks on the play area to open or close the tower upgrade circle, and keeps info panels
 * beside a target. SelectTower works only while the game state is playing or free and its own flag
 * is on. A press over a blocking collider sets hasBlock, which also feeds the camera drag check; a
 * press elsewhere closes the circle. A release counts as a tap only if neither the pointer nor the
 * camera moved more than 0.2 units since the press. A tap on land, or on a tower standing on land,
 * opens the circle if that land holds towers.
 */
using mainCamera;
using UnityEngine;
using upgradeTowerInGame;

public class SelectTower : MonoBehaviour
{
    [SerializeField] private CircleUpgradeTower_Sub circleUpgradeTower;
    [SerializeField] private LayerMask layerBlock = 0;
    [SerializeField] private GamePlay_GameState gamePlay_GameState;
    private bool hasBlock;
    private Vector2 pushCam;
    private Vector2 pushPos;
    private bool isUpOver;
    private Camera cameraView => CameraManager.GetCamera("main");


    private bool active = true;
    public bool Active
    {
        // Selection needs both the manual flag and a game state of playing or free. Setting Active
        // changes only the flag.
        get => (gamePlay_GameState.gameState == GamePlay_GameState.GameState.playing||gamePlay_GameState.gameState == GamePlay_GameState.GameState.free) && active;
        set => active = value;
    }
    private bool canSelect => !GetObject.isAction && Active;

    /// <summary>
    /// True while the upgrade circle is shown. It reads Instance, so it needs Awake to have run
    /// first.
    /// </summary>
    public static bool isAction => Instance.circleUpgradeTower.gameObject.activeSelf;
    private void Awake() {
        Instance = this;
    }
    private void Start()
    {
        // Registers a condition with Camera_Sub that reads false while hasBlock is set.
        Camera_Sub.Instance.AddEventDragScreen(() => !hasBlock);
    }

    private void Update()
    {
        Control();
    }

    private Vector2 mousePos => cameraView.ScreenToWorldPoint(Input.mousePosition);

    public static SelectTower Instance = null;

    public void UnSelect()
    {
        circleUpgradeTower.Setup(null);
    }
    public ITowerLand iTowerLand{ get; set; }
    private void Control()
    {


        // This check uses Active rather than canSelect, so a press on empty ground closes the
        // circle even while GetObject.isAction is true.
        if (Active && Down())
        {
            if (!StaticFunc.HasCollider(mousePos, layerBlock))
            {
                circleUpgradeTower.Setup(null);
            }
            else
            {
                // hasBlock is cleared only by a later release on a frame where canSelect holds.
                hasBlock = true;
            }
        }
        

        if (canSelect)
        {
            if (Up())
            {
                hasBlock = false;
            }
            
            // A release over a blocking collider never opens the circle.
            if (UpOver()&&!StaticFunc.HasCollider(mousePos, layerBlock))
            {
                
                iTowerLand = StaticFunc.GetObjAtPosition<ITowerLand>(mousePos);
                if (iTowerLand == null)
                {
                    // Falls back to a tower under the pointer and uses the land it stands on.
                    var iTower = StaticFunc.GetObjAtPosition<ITower>(mousePos);
                    if (iTower != null)
                    {
                        iTowerLand = iTower.iTowerLand;
                    }
                }

                if (iTowerLand != null)
                {
                    // Land with no towers gives no selection, and the circle is left as it was.
                    if(iTowerLand!= null && iTowerLand.listTower.Count == 0)iTowerLand = null;
                    if (iTowerLand != null)
                    {
                        circleUpgradeTower.gameObject.SetActive(true);
                        circleUpgradeTower.Setup(iTowerLand);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Control calls this only while canSelect holds, so a press made while selection is off is not
    /// recorded. On a press it saves the pointer and camera positions. It cancels the tap once
    /// either one moves more than 0.2 world units, or once selection turns off. It returns true
    /// only on the release frame of a tap that is still valid. Example: press at (1,1) and release
    /// at (1,1.15) with a still camera gives true; release at (1,1.3) gives false.
    /// </summary>
    private bool UpOver()
    {
        if (Down())
        {
            pushPos = mousePos;
            pushCam = cameraView.transform.position;
            isUpOver = true;
        }

        if (Vector2.Distance(pushCam, cameraView.transform.position) > 0.2f || Vector2.Distance(pushPos, mousePos) > 0.2f || !canSelect)
        {
            isUpOver = false;
        }
        return Up() && isUpOver;
    }
    
    private bool Down()
    {
        return Input.GetMouseButtonDown(0);
    }
    private bool Up()
    {
        return Input.GetMouseButtonUp(0);
    }
}

namespace showInfo
{
/// <summary>
/// Each frame, places this object beside target on the side chosen by anchor, half the sprite size
/// plus offset away. It switches to the opposite side when the panel's far edge on the chosen side
/// would fall outside the orthographic view.
/// </summary>
public class FollowObj : MonoBehaviour
{
    [SerializeField] private SpriteRenderer spriteRenderer;
    [SerializeField] private Anchor anchor;
    public Transform target;
    [SerializeField] private float offset = 1;

    /// <summary>
    /// Indexed by (int)anchor, so anchor values 0 to 3 select left, right, up and down in that
    /// order.
    /// </summary>
    private Vector2[] offsetsDirect = new Vector2[] {new Vector2(-1, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(0, -1)};
    private Camera cameraView => CameraManager.GetCamera("main");
    private float width => spriteRenderer.size.x;
    private float height => spriteRenderer.size.y;

    private void OnEnable()
    {
        Follow();
    }

    private void Update()
    {
        Follow();
    }

    private void Follow()
    {
        if (target)
        {
            var offsetDirect = offsetsDirect[(int)anchor];
            // Only the chosen side is tested; the opposite side is used even if it is also out of
            // view.
            if (!InCamera(offsetDirect))offsetDirect *= -1;
            transform.position = target.position + new Vector3(offsetDirect.x * (width / 2 + offset),
                offsetDirect.y * (height / 2 + offset));
        } 
    }

    public void SetTarget(Transform target)
    {
        this.target = target;
        Follow();
    }
    
    
    bool InCamera(Vector2 offsetDirect)
    {
        
        // The probe point is the panel's far edge: the centre sits at half size plus offset, so
        // the edge is at full size plus offset.
        var pos = target.position + new Vector3(offsetDirect.x * (width + offset), offsetDirect.y * (height + offset));
        float y = cameraView.orthographicSize;
        // Gets the half view width from the half height and the screen aspect. For example, size 5
        // on a 1920 by 1080 screen gives 5 times 1920 over 1080, about 8.89.
        float x = y * Screen.width * 1f / Screen.height;
        var camera = cameraView.transform.position;
        
        return pos.x < camera.x + x&& pos.x > camera.x - x && pos.y < camera.y+ y && pos.y > camera.y - y;
    }
}
}
