/*
 * Drives the player ball along a lane that runs in +z. Input is read in Update, and the spin,
 * forward motion, sideways drag and scripted jump arc run in FixedUpdate, but only while the
 * shared game state is GAME and the ball is not falling into a gap. Tagged obstacles cost a shield
 * charge or a hit point, then start a 2-second blinking window with the collider off; losing the
 * last hit point pauses the game and ends it 0.5 s later. Speed boosts add 6 and wear off every 5
 * units of z, while shield and frozen charges and the skin id persist through PlayerPrefs. `speed`
 * starts at 0 and is first set to 5 by Reset or Revival.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class PlayerContrller : MonoBehaviour
{
    //旋转语句
    int rotateSpeed = 500;
    //移动语句
    private int speed;
    //血量Slider
    public Slider theSlider;
    /// <summary>
    /// Starts at 3 and is mirrored into `theSlider`; Reset and Revival both set it back to 3.
    /// </summary>
    [HideInInspector]
    public int hp = 3;
    //上一次速度突增砖块坐标
    Vector3 lastSpeedUpBrickPosition;
    //弹起转换状态
    private int jumpStatus;
    //各种皮肤材质库
    public Material[] skinList;
    //各种闪烁皮肤材质库
    public Material[] flickerSkinList;
    //速度突增
    private int speedUpSpeed;
    private bool isSpeedUp;
    /// <summary>
    /// Floor of z at the last boost or decay step; SlowDown measures its 5-unit spacing from here.
    /// </summary>
    private int lastSpeedChangePos;

    //平移语句
    bool isMoveX;
    /// <summary>
    /// Scales the pointer's horizontal pixel delta into `angle`.
    /// </summary>
    float translateSpeed = 0.5f;
    /// <summary>
    /// Holds the horizontal pointer movement since the previous rendered frame, in pixels, times
    /// `translateSpeed`. It is not a rotation angle.
    /// </summary>
    private float angle;
    //坐标记录
    private Vector3 pressedPos;
    /// <summary>
    /// Last sampled pointer position; each held frame it is copied back into `pressedPos`, so
    /// deltas are per frame, not since the press.
    /// </summary>
    private Vector3 actualPos;

    //角色状态记录
    [HideInInspector]
    public int score;
    /// <summary>
    /// z coordinate that Revival puts the ball back at.
    /// </summary>
    [HideInInspector]
    public int checkPoint;
    public GameObject ShieldObject;
    public GameObject FrozenSpecialeffects;
    [HideInInspector]
    public int revivalNumber;//复活划弹次数（目前复活为重新开始玩）
    [HideInInspector]
    public bool shieldProtect;//是否受盾牌保护
    [HideInInspector]
    public bool isFrozen;
    private int shieldNumber;//保护尘数量
    private int frozenNumber;//减速尘数量
    private int skinID;//人物皮肤编号

    /// <summary>
    /// Grows for as long as the blink runs and is never reset, so each blink window picks up the
    /// 0.6 s cycle at whatever phase it left off.
    /// </summary>
    private float calTime;

    private string shieldNumberKey = "SHIELDNUMBER";
    private string frozenNumberKey = "FROZENNUMBER";
    private string skinPlayerPrefbsKey = "SKINID";
    //是否受复活保护
    bool revivalProtect;

    
    /// <summary>
    /// Counts decay steps taken while frozen; it is only incremented.
    /// </summary>
    int slowDownNumber;

    Rigidbody thisRigidbody;
    MeshRenderer thisMeshRenderer;
    Collider thisCollider;

    /// <summary>
    /// Hidden in Start and Reset and shown by HitOver while the mesh is hidden.
    /// </summary>
    public GameObject hitParticleSystem;
    //声音
    AudioSource[] sounds;

    //跳跃
    private int theSpeedBefore;
    /// <summary>
    /// Jump phases: `isNotInPosition` moves forward to `targetPosition.z`, `jump` rises, and `down`
    /// falls. `isJump` stays true across all three.
    /// </summary>
    private bool isJump;
    private bool jump;
    private bool down;
    private bool isNotInPosition;
    private Vector3 targetPosition;
    // Start is called before the first frame update
    void Start()
    {
        // Charge counts come from PlayerPrefs before any skill or hit can use them.
        GetShieldNumber();
        GetFrozenNumber();
        thisRigidbody = GetComponent<Rigidbody>();
        thisMeshRenderer = GetComponent<MeshRenderer>();
        thisCollider = GetComponent<Collider>();
        // Sounds are used by index: 0 plays on any hit and 1 on a diamond, in the order the
        // AudioSource components sit on this object.
        sounds = GetComponents<AudioSource>();
        hitParticleSystem.SetActive(false);
        thisCollider.enabled = true;
        thisMeshRenderer.enabled = true;
    }

    // Update is called once per frame

    void Update()
    {
        // Pointer input is sampled here because GetMouseButtonDown/Up are true only for one
        // rendered frame, and FixedUpdate could skip that frame.
        if(GameStatusManager.Instance.gamestate == GameStatusManager.GameState.GAME && !isFallingDown)
        {
            SetXPosition();
        }
        // The blink runs in any game state, so it continues even while paused or after game over.
        if (revivalProtect)
        {
            RevivalProtect();
        }
    }
    private void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so all per-second rates below
        // are per fixed step.
        if (GameStatusManager.Instance.gamestate == GameStatusManager.GameState.GAME && !isFallingDown)
        {
            DoRotate();
            Move();
            if (isMoveX)//如果拖拽屏幕，则进行平移
            {
                // ResetPosture keeps the ball rolled 90° about z, so its local y axis points along
                // world -x and this self-space move becomes a world +x shift for a rightward drag.
                // The spin in DoRotate is about that same axis and does not turn it.
                transform.Translate(new Vector3(0, -angle * 0.8f * Time.deltaTime, 0));
            }
            if (isJump)
            {
                Jump();
            }
        }
        
        // Boost decay runs in any game state.
        if (isSpeedUp)
        {
            SlowDown();
        }
        // Two lose cases: dropping below y -2.5 after falling into a gap, or drifting to |x| >=
        // 3.5 off the lane edge while not airborne. The GAME check makes it fire once, because
        // GameOver changes the state. Clearing `isFallingDown` lets the next run move again.
        if (transform.position.y <= -2.5f || (Mathf.Abs(transform.position.x) >=3.5 && !isJump))
        {
            if(GameStatusManager.Instance.gamestate == GameStatusManager.GameState.GAME)
            {
                GameOver();
                UIManager.Instance.SetGameOverUI();
                isFallingDown = false;
            }
        }

    }

    
    void RevivalProtect()//人物复活闪烁再下落的方法
    {
        calTime = calTime + Time.deltaTime;
        // The normal skin shows for the second half of each 0.6 s cycle. For example, calTime 0.45
        // gives the skin, and 0.75 (remainder 0.15) gives the flicker material.
        if (calTime % 0.6f > 0.3f)
        {
            thisMeshRenderer.material = skinList[skinID];
        }
        else
        {
            thisMeshRenderer.material = flickerSkinList[skinID];
        }
    }

    private void SlowDown()//突增速度的减速方法
    {
        // Decay happens in steps. After a boost from 5 to 11, the speed drops to 9, 7 and then 5
        // at z offsets of 5, 10 and 15 from the boost point.
        if (Mathf.Floor(transform.position.z) - lastSpeedChangePos >= 5)//快速冲刺减速的判断条件
        {
            if (isFrozen)                                                     //在没有采用协程控制物体运动的情况下
            {                                                               //若Time.timeScale修改为0.5
                speedUpSpeed--;                                             //每次物体向前移动距离不是1而是0.5
                slowDownNumber++;                                                       
            }                                                                //所以这里除以了2                        
            else
            {
                speedUpSpeed -= 2;
            }
            // While jumping, the arc forces speed to 5, so the decayed value goes into
            // `theSpeedBefore` and is restored on landing.
            if (!isJump)
            {
                speed = speedUpSpeed;
            }
            else
            {
                theSpeedBefore = speedUpSpeed;
            }
            // Resets the 5-unit spacing from the current position.
            lastSpeedChangePos = (int)Mathf.Floor(transform.position.z);
            if (speed >= 11)
            {
                GameStatusManager.Instance.SetSpeedParticleStatus(30, 150);
            }
            if (speed < 11 && speed >= 9)
            {
                GameStatusManager.Instance.SetSpeedParticleStatus(20, 100);
            }
            if (speed < 9 && speed >= 7)
            {
                GameStatusManager.Instance.SetSpeedParticleStatus(10, 50);
                
            }
            // Ends the boost and pins speed at 5 even if a step undershoots, for example 6 minus 2
            // gives 4, which is raised to 5.
            if (speedUpSpeed <= 5)
            {
                isSpeedUp = false;
                speed = 5;
                GameStatusManager.Instance.SetSpeedParticleStatus(5, 30);
            }
        }
    }

    /// <summary>
    /// Score is always the floor of z, so it follows position rather than time. Revival therefore
    /// jumps the score to `checkPoint`.
    /// </summary>
    private void Move()//常规移动的方法，
    {
        if (isJump)
        {
            if (isNotInPosition)
            {
                transform.Translate(Vector3.forward * speed * Time.deltaTime, Space.World);
                // Overshooting the target z snaps back onto it and switches from the approach
                // phase to the rising phase.
                if (transform.position.z > targetPosition.z)
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y, targetPosition.z);
                    down = false;
                    jump = true;
                    isNotInPosition = false;
                }
                score = (int)Mathf.Floor(transform.position.z);
            }
            else
            {
                transform.Translate(Vector3.forward * speed * Time.deltaTime, Space.World);
                score = (int)Mathf.Floor(transform.position.z);
            }
        }
        else
        {
            transform.Translate(Vector3.forward * speed * Time.deltaTime, Space.World);
            score = (int)Mathf.Floor(transform.position.z);
            // Outside a jump, any rise above the rest height of -0.27 (from a bump) is snapped
            // back by ResetPosture every fixed step. This also switches gravity off again.
            if (transform.position.y > -0.268f)
            {
                ResetPosture();
            }
        }
        
    }

    private void SetXPosition()//是否开始平移的判定条件
    {
        if (Input.GetMouseButtonDown(0))
        {
            pressedPos = Input.mousePosition;
            actualPos = pressedPos;
            isMoveX = true;
        }
        if (Input.GetMouseButton(0))
        {
            actualPos = Input.mousePosition;
            // A 40-pixel move in one frame gives angle 20, and FixedUpdate then shifts the ball by
            // 20 × 0.8 × the fixed step for each physics step until the next sample.
            angle = actualPos.x - pressedPos.x;
            angle *= translateSpeed;
            pressedPos = actualPos;
        }
        if (Input.GetMouseButtonUp(0))
        {
            // Zeroing `angle` stops any leftover drift after release.
            isMoveX = false;
            angle = 0;
        }
    }

    private void DoRotate()//旋转的方法
    {
        // Spins at 500 degrees per second about the local up axis.
        transform.Rotate(Vector3.up * -rotateSpeed * Time.deltaTime);
    }
    public void SpeedUp(Transform speedUpBrick)//突处速度的方法
    {
        // The speed-up counter in DataManager rises for every brick whose z differs from the last
        // one touched, including the very next brick in a row.
        if(speedUpBrick.position.z - lastSpeedUpBrickPosition.z != 0)
        {
            DataManager.Instance.IncreaseSpeedUpNumber(1);
        }
        // Only a brick that is neither the same one nor directly adjacent (z difference 0 or 1)
        // boosts. With the last brick at z 10, a brick at z 11 just moves the reference, but a
        // brick at z 20 boosts.
        if (speedUpBrick.position.z - lastSpeedUpBrickPosition.z != 1 && speedUpBrick.position.z - lastSpeedUpBrickPosition.z != 0)
        {
            lastSpeedUpBrickPosition = speedUpBrick.position;
            // Speeds of 40 or more get no extra 6, but the decay is still re-armed from here.
            if (speed < 40)
            {
                GameStatusManager.Instance.SetSpeedParticleStatus(30, 150);
                speedUpSpeed = speed + 6;
                speed = speedUpSpeed;
            }
            isSpeedUp = true;
            lastSpeedChangePos = (int)Mathf.Floor(transform.position.z);
        }
        else
        {
            lastSpeedUpBrickPosition = speedUpBrick.position;
        }
    }

    
    private void OnCollisionEnter(Collision collision)//碰撞的检测方法
    {
        if(collision.gameObject.tag == "Stack")//以下为碰到各种挡板作出受复活状态下不进行惩罚（扣血或死亡）的方法
        {
            if (revivalProtect)
            {
                ResetPosture();
            }
            else
            {
                CollisionToStack(collision.gameObject);
            }
        }
        if (collision.gameObject.tag == "PierStack")
        {
            // Piers are passed over while approaching or rising in a jump; only the falling phase
            // can collide with them.
            if (isJump && !down)
            {
                return;
            }
            if (revivalProtect)
            {
                ResetPosture();
            }
            else
            {
                CollisionToPierStack(collision.gameObject);
            }
        }
        if (collision.gameObject.tag == "RotateStack")
        {
            if (revivalProtect)
            {
                ResetPosture();
            }
            else
            {
                CollisionToRotateStack(collision.gameObject);
            }
        }
    }

    IEnumerator DelayGameOver()
    {
        // WaitForSeconds uses scaled time, so under the halved timeScale of the frozen skill this
        // delay lasts 1 real second.
        yield return new WaitForSeconds(0.5f);
        GameOver();
        UIManager.Instance.SetGameOverUI();
    }

    private void CollisionToRotateStack(GameObject rotateStack)//是否存在保护尘或是否能接收伤害的方法
    {
        // A shield charge absorbs the hit before hp is touched. With hp 3, the first two
        // unshielded hits call Hit, and the third calls HitOver.
        if (shieldProtect)
        {
            ShieldHit();
        }
        else
        {
            if (hp > 1)
            {
                Hit();
            }
            else
            {
                HitOver();
            }

        }
    }

    private void CollisionToPierStack(GameObject PierStack)
    {
        // Same outcome order as for rotating obstacles: shield first, then hp.
        if (shieldProtect)
        {
            ShieldHit();
        }
        else
        {
            if (hp > 1)
            {
                Hit();
            }
            else
            {
                HitOver();
            }

        }
    }

    private void CollisionToStack(GameObject stack)
    {
        // Same outcome order as for rotating obstacles: shield first, then hp.
        if (shieldProtect)
        {
            ShieldHit();
        }
        else
        {
            if (hp > 1)
            {
                Hit();
            }
            else
            {
                HitOver();
            }
        }
    }
    private void ShieldHit()//在保护尘作用下碰到障碍的调用方法，以下为设计特效需要设计声音，震动、淡化效果
    {
        // Hit sounds play only when UIManager reports its BGM option is on.
        if (UIManager.Instance.ReturnIsOpenBGM())
        {
            sounds[0].Play();
        }
        Handheld.Vibrate();
        // Spends one charge in memory; hitting 0 turns the shield and its visual off.
        shieldNumber--;
        StartRevivalProtect();
        if (shieldNumber <= 0)
        {
            shieldProtect = false;
            ShieldObject.SetActive(false);
        }

    }
    private void Hit()//放生碰撞后的调用方法，
    {
        if (UIManager.Instance.ReturnIsOpenBGM())
        {
            sounds[0].Play();
        }
        Handheld.Vibrate();
        hp--;
        // The slider shows the remaining hit points directly.
        theSlider.value = hp;
        StartRevivalProtect();
    }
    private void HitOver()//放生碰撞要死亡后的调用方法，
    {
        // `hp` ends at 0 here.
        hp--;
        theSlider.value = 0;
        // PAUSE stops movement, input and the lose check in FixedUpdate, all of which need GAME,
        // so DelayGameOver alone moves the state to GAMEOVER.
        GameStatusManager.Instance.gamestate = GameStatusManager.GameState.PAUSE;
        GameStatusManager.Instance.IsOpenSpeedParticleOrNot(false);
        hitParticleSystem.SetActive(true);
        thisMeshRenderer.enabled = false;
        StartCoroutine(DelayGameOver());
    }
    public void StartRevivalProtect()//开始复活保护的方法
    {
        // With the collider off, no collision callbacks arrive during the window. Gaps are still
        // detected, because EmptyStackContrller checks distance, not collisions.
        thisCollider.enabled = false;
        ResetPosture();
        revivalProtect = true;
        // Each call starts its own 2-second coroutine, and the first one to finish ends the
        // window.
        StartCoroutine(DelayGetInGameStatus());
    }
    private IEnumerator DelayGetInGameStatus()//复活保护2秒后恢复正常材质和碰撞
    {
        yield return new WaitForSeconds(2f);
        revivalProtect = false;
        // Puts back the normal skin, since the blink may have stopped on the flicker material.
        thisMeshRenderer.material = skinList[skinID];
        thisCollider.enabled = true;
    }
    public void GetDiamond(GameObject diamond)//检测碰撞钻石时钻石摧毁方法
    {
        Destroy(diamond);
        if (UIManager.Instance.ReturnIsOpenBGM())
        {
            sounds[1].Play();
        }
        // Puts the ball back on the ground after contact with the diamond.
        ResetPosture();
        DataManager.Instance.IncreaseDiamondNumber(1);
    }
    //跳跃
    public void SetJump(Vector3 position)
    {
        // Gravity is turned off so the scripted arc alone sets y. The current speed is saved and
        // the approach runs at 5 until landing restores it.
        thisRigidbody.useGravity = false;
        targetPosition = position;
        isNotInPosition = true;
        jumpStatus = 0;
        isJump = true;
        down = false;
        jump = false;
        theSpeedBefore = speed;
        speed = 5;   
    }
    private void Jump()
    {
        // SetJump always sets `jumpStatus` to 0. That arc rises at 4 per second from -0.27 to 1.73
        // (2 units, 0.5 s) and falls at 20 per second (about 0.1 s).
        switch (jumpStatus)
        {
            case 0:
                GetJump(4f, 20, 1.73f);
                break;
            case 1:
                GetJump(5f, 5f, 1.73f);
                break;
        }
    }
    private void GetJump(float jumpSpeed, float downSpeed, float high)
    {
        // Rising starts only after Move has reached the target z and set `jump`.
        if (jump && !isNotInPosition)
        {
            transform.Translate(Vector3.up * jumpSpeed * Time.deltaTime, Space.World);
            if (transform.position.y >= high)
            {
                jump = false;
                down = true;
            }
        }
               
        if (down)
        {
            transform.Translate(Vector3.down * downSpeed * Time.deltaTime, Space.World);
            // Landing at the rest height ends the jump, restores the saved speed and resets
            // posture.
            if (transform.position.y <= -0.27)
            {
                isJump = false;
                down = false;
                speed = theSpeedBefore;
                ResetPosture();
            }
        }
    }
    /// <summary>
    /// Set by FallingDown and cleared only by the lose branch in FixedUpdate. While it is set,
    /// movement and input stay off.
    /// </summary>
    bool isFallingDown;
    /// <summary>
    /// EmptyStackContrller calls this every frame while the ball is within 0.6 of a gap brick and
    /// not jumping. Each call turns gravity on and pulls the ball 5 × deltaTime of the way toward
    /// the brick's centre, until it drops below -2.5 and the run is lost.
    /// </summary>
    public void FallingDown(Vector3 EmptyBrick)
    {
        isFallingDown = true;

        GameStatusManager.Instance.IsOpenSpeedParticleOrNot(false);
        thisRigidbody.useGravity = true;
        Vector3 velocity = EmptyBrick - transform.position;
        gameObject.transform.Translate(velocity * 5 * Time.deltaTime, Space.World);
    }
    public bool ReturnJumpStatus()
    {
        // Reports not jumping while falling, so the gap keeps calling FallingDown once it has
        // started.
        if (isFallingDown)
        {
            return false;
        }
        return isJump;
    }
    public void Reset()//所有游戏开始化设置,共分 1.当游戏正常状态下开始时，2.复活状态下开始等。
    {
        // Starts a new run from the origin with 3 revivals and 3 hit points.
        GameStatusManager.Instance.isRevival = false;

        hitParticleSystem.SetActive(false);
        thisCollider.enabled = true;
        thisMeshRenderer.enabled = true;
        isMoveX = false;//关闭平移
        isJump = false;
        jump = false;
        down = false;
        isSpeedUp = false;
        isNotInPosition = false;
        revivalNumber = 3;
        hp = 3;
        theSlider.value = hp;
        score = 0;
        speed = 5;
        GetAndSetSkin();
        transform.position = new Vector3(0, -0.27f, 0);
        transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        ResetPosture();
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraContrller>().RsetCamera();
        // Putting the reference brick at z 0 means the brick at z 1 just advances it and gives no
        // boost.
        lastSpeedUpBrickPosition = new Vector3(0, -0.275f, 0);
    }
    public void Revival()//所有复活初始化设置、
    {
        GameStatusManager.Instance.isRevival = true;

        hitParticleSystem.SetActive(false);
        thisCollider.enabled = true;
        thisMeshRenderer.enabled = true;
        isMoveX = false;//关闭平移
        isJump = false;
        jump = false;
        down = false;
        isSpeedUp = false;
        isNotInPosition = false;
        if (revivalNumber > 0)
        {
            // The count stops at 0. Score is left alone here but becomes `checkPoint` on the next
            // Move.
            revivalNumber--;
        }
        hp = 3;
        theSlider.value = hp;
        speed = 5;
        GetAndSetSkin();
        transform.position = new Vector3(0, -0.27f, checkPoint);

        transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        ResetPosture();
        // Turns the shield back on if charges remain, without spending one.
        UseShieldSkill();
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraContrller>().RsetCamera();
        lastSpeedUpBrickPosition = new Vector3(0, -0.275f, checkPoint);
    }
    private void ResetPosture()//重置角色姿态调用方法
    {
        thisRigidbody.useGravity = false;
        thisRigidbody.velocity = new Vector3(0f, 0f, 0f);
        thisRigidbody.angularVelocity = new Vector3(0, 0, 0);
        // The roll of 90° about z is the orientation that the sideways move in FixedUpdate relies
        // on.
        transform.localEulerAngles = new Vector3(0f, 0f, 90f);
        transform.position = new Vector3(transform.position.x, -0.27f, transform.position.z);
    }
    private void GameOver()
    {
        // GameOver sets the time scale back to normal directly, rather than waiting for
        // DelayCloseFrozenSkill.
        if (isFrozen)//因为冻结状态下调整了Time.timeScale为0.5，在结束时需要调整回来
        {
            FrozenSpecialeffects.SetActive(false);
            Time.timeScale = 1f;
            isFrozen = false;
        }
        GameStatusManager.Instance.gamestate = GameStatusManager.GameState.GAMEOVER;
    }
    public void UseShieldSkill()//使用保护尘方法
    {
        // Only toggles the shield; charges are spent one per hit in ShieldHit.
        if (shieldNumber > 0 )
        {
            shieldProtect = true;
            ShieldObject.SetActive(true);
        }
        else
        {
            shieldProtect = false;
            ShieldObject.SetActive(false);
        }
    }
    public void UseFrozenSkill()//使用减速尘方法
    {
        // Spends and saves a charge, then halves Time.timeScale. The 5-second wait is in scaled
        // time, so it lasts 10 real seconds.
        if (frozenNumber > 0 )
        {
            frozenNumber--;
            isFrozen = true;
            SaveFrozenNumber();
            FrozenSpecialeffects.SetActive(true);
            Time.timeScale = 0.5f;
            StartCoroutine(DelayCloseFrozenSkill());
        }
    }
    private IEnumerator DelayCloseFrozenSkill()//减速尘结束的方法，设计为可持续带到下一轮
    {
        yield return new WaitForSeconds(5f);
        FrozenSpecialeffects.SetActive(false);
        Time.timeScale = 1f;
        isFrozen = false;
    }
    //皮肤
    public void GetAndSetSkin()
    {
        // `skinID` indexes both `skinList` and `flickerSkinList`, so each array needs an entry for
        // every id in use.
        if (PlayerPrefs.HasKey(skinPlayerPrefbsKey))
        {
            skinID = PlayerPrefs.GetInt(skinPlayerPrefbsKey);
        }
        else
        {
            skinID = 0;
        }
        thisMeshRenderer.material = skinList[skinID];
    }
    public void GetSkinSkill()//取得拥有皮肤的技能
    {
        // Skins 3 to 8 add 1, 2 or 3 shield or frozen charges in memory; skins 0 to 2 add nothing.
        switch (skinID)
        {
            case 0:
                break;
            case 1:
                break;
            case 2:
                break;
            case 3://保护尘单
                shieldNumber += 1;
                break;
            case 4://减速尘单
                frozenNumber += 1;
                break;
            case 5://保护尘双
                shieldNumber += 2;
                break;
            case 6://减速尘双
                frozenNumber += 2;
                break;
            case 7://保护尘三
                shieldNumber += 3;
                break;
            case 8://减速尘三
                frozenNumber += 3;
                break;
        }
    }
    public void ReturnSkinSkill()//卸载拥有皮肤的技能
    {
        // Takes back the amount that GetSkinSkill adds for this skin, never going below 0, and
        // saves. For example, skin 5 with 1 shield charge leaves 0.
        switch (skinID)
        {
            case 0:
                break;
            case 1:
                break;
            case 2:
                break;
            case 3://保护尘单
                if (shieldNumber > 0)
                {
                    shieldNumber -= 1;
                }
                SaveShieldNumber();
                break;
            case 4://减速尘单
                if (frozenNumber > 0)
                {
                    frozenNumber -= 1;
                }
                SaveFrozenNumber();
                break;
            case 5://保护尘双
                if (shieldNumber > 2)
                {
                    shieldNumber -= 2;
                }
                else if (shieldNumber > 0 && shieldNumber <= 2)
                {
                    shieldNumber = 0;
                }
                SaveShieldNumber();
                break;
            case 6://减速尘双
                if (frozenNumber > 2)
                {
                    frozenNumber -= 2;
                }
                else if (frozenNumber > 0 && frozenNumber <= 2)
                {
                    frozenNumber = 0;
                }
                SaveFrozenNumber();
                break;
            case 7://保护尘三
                if (shieldNumber > 3)
                {
                    shieldNumber -= 3;
                }
                else if (shieldNumber > 0 && shieldNumber <= 3)
                {
                    shieldNumber = 0;
                }
                SaveShieldNumber();
                break;
            case 8://减速尘三
                if (frozenNumber > 3)
                {
                    frozenNumber -= 3;
                }
                else if (frozenNumber > 0 && frozenNumber <= 3)
                {
                    frozenNumber = 0;
                }
                SaveFrozenNumber();
                break;
        }
    }
    private void GetShieldNumber()
    {
        // A missing key means no charges.
        if (PlayerPrefs.HasKey(shieldNumberKey))
        {
            shieldNumber = PlayerPrefs.GetInt(shieldNumberKey);
        }
        else
        {
            shieldNumber = 0;
        }
    }
    private void SaveShieldNumber()
    {
        PlayerPrefs.SetInt(shieldNumberKey, shieldNumber);
    }
    private void GetFrozenNumber()
    {
        
        if (PlayerPrefs.HasKey(frozenNumberKey))
        {
            frozenNumber = PlayerPrefs.GetInt(frozenNumberKey);
        }
        else
        {
            frozenNumber = 0;
        }
    }
    private void SaveFrozenNumber()
    {
        PlayerPrefs.SetInt(frozenNumberKey, frozenNumber);
    }
    public void ReduceShieldNumber(int i = 1)
    {
        // Never goes below 0. A count of 2 reduced by 3, or by exactly 2, becomes 0, and the
        // result is saved either way.
        if (shieldNumber > i)
        {
            shieldNumber -= i;
            SaveShieldNumber();
        }
        else
        {
            shieldNumber = 0;
            SaveShieldNumber();
        }

    }
    public void IncreaseShieldNumber(int number)
    {
        // Zero or negative amounts are ignored and nothing is saved.
        if(number > 0)
        {
            shieldNumber += number;
            SaveShieldNumber();
        }

    }
    public void ReduceFrozenNumber(int i = 1)
    {
        // Works the same way as ReduceShieldNumber: the count is clamped at 0 and always saved.
        if (frozenNumber > i)
        {
            frozenNumber -= i;
            SaveFrozenNumber();
        }
        else
        {
            frozenNumber = 0;
            SaveFrozenNumber();
        }

    }
    public void IncreaseFrozenNumber(int number)
    {
        if (number > 0)
        {
            frozenNumber += number;
            SaveFrozenNumber();
        }
    }
    public int ReturnShieldNumber()
    {
        return shieldNumber;
    }
    public int ReturnFrozenNumber()
    {
        return frozenNumber;
    }

}
