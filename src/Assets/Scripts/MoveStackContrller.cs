/*
 * Slides a level piece along one axis to a fixed local coordinate once the player comes near it
 * during the GAME state. Start hides the piece if it should not show up at once and builds the
 * final local position from stackType. Each physics step, FixedUpdate reveals the piece if needed,
 * moves it in world space and calls DoRotate when isRotate is set. When the piece reaches or
 * passes the target it snaps to that position, and isMove stays false from then on, so it never
 * moves again.
 */
using UnityEngine;
//这个脚本用于实现挡板的移动功能
public class MoveStackContrller : MonoBehaviour
{
    /// <summary>
    /// Units per second, used only for a downward Down move; an upward Down move uses a fixed 2.5.
    /// </summary>
    public int DownSpeed = 5;
    public float LeftAndRightSpeed = 2f;
    /// <summary>
    /// Set in Start and cleared on arrival; while false, FixedUpdate does nothing at all.
    /// </summary>
    bool isMove;
    //移动方向左移1，右移-1，向下2，向上-2
    [Header("左移1，右移-1，向下2，向上-2")]
    public int moveDiretion;
    //这件的状态应该要参考自己和玩家的距离然后在决定
    public int howFarAwayFromPlayerThisShow;  //当玩家在指定的距离里将会显示
    /// <summary>
    /// A local coordinate on the axis picked by stackType: y for Down, x for LeftAndRight, z for
    /// Forward and Back.
    /// </summary>
    public float thePositionItWillMoveTo;      //移动到最终的位置
    /// <summary>
    /// When false, the piece starts with its renderers off and shows up only once the player is
    /// within range.
    /// </summary>
    public bool isShowUp;                     //是否首先显示出来
    public enum StackType
    {
        Down,
        LeftAndRight,
        Forward,
        Back
    }
    public bool isRotate;
    /// <summary>
    /// Degrees per second for DoRotate around world Z.
    /// </summary>
    int rotateSpeed = 500;
    //枚举变量
    public StackType stackType;

    /// <summary>
    /// Becomes true only through the piece's own renderer; pieces with children never set it.
    /// </summary>
    private bool showed;
    //目标位置，用于收尾移动的。比如指定的位置是-5f。下移指定的距离后就会停留在-5f
    private Vector3 moveToPosition;
    private Transform player;
    PlayerContrller playerContrller;
    bool isSlowDown;
    MeshRenderer thisMeshRenderer;

    void Start()
    {
        isSlowDown = false;
        player = GameObject.FindGameObjectWithTag("Player").transform;
        playerContrller = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerContrller>();
        isMove = true;
        // With children, only the children's MeshRenderers are hidden and thisMeshRenderer stays
        // null.
        if (transform.childCount > 0)
        {
            if (!isShowUp)
            {
                for (int i = 0; i < transform.childCount; i++)
                {
                    transform.GetChild(i).GetComponent<MeshRenderer>().enabled = false;
                }
            }

        }
        if (transform.childCount == 0)
        {
            if (!isShowUp)
            {
                // Cached so FixedUpdate can turn the same renderer back on.
                thisMeshRenderer = GetComponent<MeshRenderer>();
                thisMeshRenderer.enabled = false;
            }

        }
        switch (stackType)
        {
            case StackType.Down:
                // Keeps the current local x and z and replaces only y; for example, (1, 3, 20)
                // with a target of -5 gives (1, -5, 20).
                moveToPosition = new Vector3(transform.localPosition.x, thePositionItWillMoveTo, transform.localPosition.z);
                break;
            case StackType.LeftAndRight:
                moveToPosition = new Vector3(thePositionItWillMoveTo, transform.localPosition.y, transform.localPosition.z);
                break;
            case StackType.Forward:
                moveToPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, thePositionItWillMoveTo);
                break;
            case StackType.Back:
                moveToPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, thePositionItWillMoveTo);
                break;
        }
    }
    void Update()
    {

    }
    void FixedUpdate()
    {
        if (isMove)
        {
            // The z difference is negative once the player has gone past, so the range check still
            // holds behind the player.
            if (transform.position.z - player.position.z < howFarAwayFromPlayerThisShow && GameStatusManager.Instance.gamestate == GameStatusManager.GameState.GAME)
            {
                if (!showed)
                {
                    if (transform.childCount > 0)
                    {
                        if (!isShowUp)
                        {
                            for (int i = 0; i < transform.childCount; i++)
                            {
                                transform.GetChild(i).GetComponent<MeshRenderer>().enabled = true;
                            }
                        }

                    }
                }
                if (!showed)
                {
                    if (!isShowUp)
                    {
                        // The enabled check means the piece is revealed once, on its first step in
                        // range.
                        if (thisMeshRenderer != null && !thisMeshRenderer.enabled)
                        {
                            thisMeshRenderer.enabled = true;
                            showed = true;
                        }
                    }
                }
                //移动语句
                switch (stackType)
                {
                    case StackType.Down:
                        // At DownSpeed 5 and a 0.02 s fixed step, the piece drops 0.1 per step;
                        // once y is at or below the target, the else branch snaps it.
                        if (moveDiretion == 2 && transform.localPosition.y > thePositionItWillMoveTo)//只有向下时才执行判断条件
                        {
                            transform.Translate(Vector3.down * DownSpeed * Time.deltaTime, Space.World);
                        }
                        else if (moveDiretion == -2 && transform.localPosition.y <= thePositionItWillMoveTo)//只有向上时才执行判断条件
                        {
                            // The <= test keeps it rising until y goes past the target; the next
                            // step then snaps it back onto the target.
                            transform.Translate(Vector3.up * 2.5f * Time.deltaTime, Space.World);
                        }
                        else
                        {
                            // Also reached at once if moveDiretion does not match the type, such
                            // as 0 for Down, so the piece jumps straight to its target.
                            transform.localPosition = moveToPosition;
                            isMove = false;
                        }
                        break;
                    case StackType.LeftAndRight:
                        // Left is moveDiretion 1 and runs while x is above the target; the spin
                        // comes from DoRotate.
                        if (moveDiretion == 1 && transform.localPosition.x > thePositionItWillMoveTo)//只有向左时才执行判断条件
                        {
                            if (isRotate)
                            {
                                DoRotate();
                            }
                            transform.Translate(Vector3.left * LeftAndRightSpeed * Time.deltaTime, Space.World);
                        }
                        else if (moveDiretion == -1 && transform.localPosition.x <= thePositionItWillMoveTo)//只有向右时执行判断条件
                        {
                            if (isRotate)
                            {
                                DoRotate();
                            }
                            transform.Translate(Vector3.right * LeftAndRightSpeed * Time.deltaTime, Space.World);
                        }
                        else
                        {
                            transform.localPosition = moveToPosition;
                            isMove = false;
                        }
                        break;
                    case StackType.Forward:
                        // Forward ignores moveDiretion and moves at a fixed 2 units per second
                        // until z reaches the target.
                        if (transform.localPosition.z < thePositionItWillMoveTo)
                        {
                            if (isRotate)
                            {
                                DoRotate();
                            }
                            transform.Translate(Vector3.forward * 2f * Time.deltaTime, Space.World);
                        }
                        else
                        {
                            transform.localPosition = moveToPosition;
                            isMove = false;
                        }
                        break;
                    case StackType.Back:
                        // Back also ignores moveDiretion and moves toward lower z.
                        if (transform.localPosition.z > thePositionItWillMoveTo)
                        {
                            if (isRotate)
                            {
                                DoRotate();
                            }
                            transform.Translate(Vector3.back * 2f * Time.deltaTime, Space.World);
                        }
                        else
                        {
                            transform.localPosition = moveToPosition;
                            isMove = false;
                        }
                        break;
                }
            }
        }
    }
    /// <summary>
    /// moveDiretion 1 spins one way and -1 the other. A Back piece spins like -1, and a Back piece
    /// with moveDiretion 1 gets both turns in the same step, which cancel out.
    /// </summary>
    private void DoRotate()
    {
        if (moveDiretion == 1)
        {
            transform.Rotate(Vector3.forward * rotateSpeed * Time.deltaTime, Space.World);
        }
        if (moveDiretion == -1 || stackType == StackType.Back)
        {
            transform.Rotate(Vector3.forward * -rotateSpeed * Time.deltaTime, Space.World);
        }

    }
}
