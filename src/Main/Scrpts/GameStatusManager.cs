/*
 * Holds the game state and starts each round, and is reached through a static Instance that Awake
 * sets. Start finds the object tagged Player and keeps its PlayerContrller, which StartGame and
 * SetSkin then drive, so neither works before Start has run. StartGame either revives the player
 * in place, or destroys the current map, spawns a random one from mapList at the origin and resets
 * the player. Either way it enters GAME and turns on the speed particles.
 */
using UnityEngine;

/// <summary>
/// 游戏状态管理器
/// </summary>
public class GameStatusManager : MonoBehaviour
{
    public static GameStatusManager Instance; //单例模式
    public enum GameState
    {
        MENU,
        GAME,
        PAUSE,
        GAMEOVER
    }
    [HideInInspector]
    public GameState gamestate;//游戏状态
    [HideInInspector]
    public bool isRevival;//是否复活
    [HideInInspector]
    public bool isFirstGame;

    public GameObject[] mapList;//地图预制体
    public ParticleSystem speedParticle;//速度粒子特效

    private GameObject map;//正在使用的地图
    private int mapID;
    private PlayerContrller player;

    void Awake()
    {
        Instance=this;
    }

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerContrller>();
    }

    /// <summary>
    /// 开始游戏：复活状态下回到检查点，否则换一张新地图重新开始
    /// </summary>
    public void StartGame()
    {
        if (isRevival)
        {
            player.Revival();
        }
        else
        {
            if (map != null)
            {
                Destroy(map);
            }
            // Integer Random.Range leaves out the maximum, so with three maps mapID is 0, 1 or 2.
            mapID = Random.Range(0, mapList.Length);
            map = Instantiate(mapList[mapID], Vector3.zero, Quaternion.identity, null);
            player.Reset();
        }
        gamestate = GameState.GAME;
        IsOpenSpeedParticleOrNot(true);
        SetSpeedParticleStatus(5, 30);
    }

    public int ReturnMapID()
    {
        return mapID;
    }

    /// <summary>
    /// 换皮肤：卸载旧皮肤技能，换上存储的皮肤，取得新皮肤技能
    /// </summary>
    public void SetSkin()
    {
        player.ReturnSkinSkill();
        player.GetAndSetSkin();
        player.GetSkinSkill();
    }

    public void SetSpeedParticleStatus(int speed, int rate)
    {
        speedParticle.startSpeed = speed;
        speedParticle.emissionRate = rate;
    }

    public void IsOpenSpeedParticleOrNot(bool isOpen)
    {
        speedParticle.gameObject.SetActive(isOpen);
    }
}
