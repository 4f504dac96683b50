/*
 * Switches which of the three UI panels is active, applies the current map's background sprite to
 * three images, and drives background music from the AudioSource components on this GameObject.
 * Awake sets Instance, loads the saved music on/off flag and resets lastPlaySound before Start
 * shows the menu. GetBGM, SetIsOpenBGM and ContrlBGM share lastPlaySound, which holds the current
 * track index or -1 when no track is set.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI管理器
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager Instance; //单例模式
    public GameObject MenuUI;    //几个不同场景的UI
    public GameObject GameUI;
    public GameObject GameOverUI;

    public Image BackGroundImage;//背景图片
    public Image InShopBG;//皮肤商店背景
    public Image GameOverUIBG;//失败界面背景

    public Sprite[] BGList;//背景图片获取

    [HideInInspector]
    public int isOpenBGM;//是否开启了音乐
    private AudioSource[] bgms;//背景音乐
    private int lastPlaySound; //上一个播放的声音

    void Awake()
    {
        Instance=this;
        bgms=GetComponents<AudioSource>();
        GetIsOpenBGM();
        // With -1, GetBGM has nothing to stop and ContrlBGM returns without acting.
        lastPlaySound=-1;//将上一个声音置为-1，不影响开局播放音乐
    }

    void Start()
    {
        SetMenuUI(); 
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// 返回主菜单
    /// </summary>
    public void SetMenuUI()
    {
        GameStatusManager.Instance.gamestate = GameStatusManager.GameState.MENU;
        // Index 1 selects the second AudioSource in component order.
        GetBGM(1);
        EnableUI(MenuUI);
        DisableUI(GameUI);
        DisableUI(GameOverUI);
        
    }

    public void SetGameUI()
    {
        DisableUI(MenuUI);
        EnableUI(GameUI);
        DisableUI(GameOverUI);        
    }

    public void SetGameOverUI()
    {
        // Pause keeps lastPlaySound, so ContrlBGM(1) can resume the same track.
        ContrlBGM(0);
        DisableUI(MenuUI);
        DisableUI(GameUI);
        EnableUI(GameOverUI);         
        
    }

    public void DisableUI(GameObject gameObject)
    {
        gameObject.SetActive(false);
    }

    public void EnableUI(GameObject gameObject)
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 设置背景
    /// </summary>
    public void SetBG()
    {
        int ID = GameStatusManager.Instance.ReturnMapID();
        // ID must be a valid index into BGList; the same sprite goes to all three images.
        BackGroundImage.sprite=BGList[ID];
        InShopBG.sprite=BGList[ID];
        GameOverUIBG.sprite=BGList[ID];
    }

    public bool ReturnIsOpenBGM()
    {
        if(isOpenBGM==1)
        {
            return true;
        }
        return false;
    }

    public void SetIsOpenBGM(int i)
    {
        isOpenBGM = i;
        SaveIsOpenBGM();
        if(lastPlaySound<0)//没有上一个声音，只保存设置
        {
            return;
        }
        if(isOpenBGM==1)
        {
            // While music was off, GetBGM stored the index without playing, so turning music on
            // starts that track.
            GetBGM(lastPlaySound);
        }
        else
        {
            bgms[lastPlaySound].Stop();
        }
    }

    private void GetIsOpenBGM()
    {
        if(PlayerPrefs.HasKey("ISOPENBGM"))
        {
            isOpenBGM=PlayerPrefs.GetInt("ISOPENBGM");
        }
        else
        {
            isOpenBGM=1;
        }
        // Writes the default back so the key exists on the next launch.
        SaveIsOpenBGM();
    }

    private void SaveIsOpenBGM()
    {
        PlayerPrefs.SetInt("ISOPENBGM",isOpenBGM);
    }

    public void GetBGM(int i)
    {
        if(isOpenBGM!=1)
        {
            lastPlaySound=i;
            return;
        }
         // Stops the previous track so only one plays; if i equals lastPlaySound, the track
         // restarts.
         if(lastPlaySound>-1)
        {
            bgms[lastPlaySound].Stop();
        }
        bgms[i].Play();
        lastPlaySound=i;
    }    

    /// <summary>
    /// 对声音进行控制的方法
    /// 暂停，停止和继续播放声音
    /// </summary>
    /// <param name="i"></param>
    public void ContrlBGM(int i)
    {
        if(isOpenBGM!=1 || lastPlaySound<0) // 如果没有打开声音或没有上一个声音，则直接返回
        {
            return;
        }

        switch (i)
        {
            case -1:
                bgms[lastPlaySound].Stop();
                // After this, calls with 0 or 1 do nothing until GetBGM sets a new track.
                lastPlaySound=-1;
                break;
            case 0:
                bgms[lastPlaySound].Pause();
                break;
            case 1:
                bgms[lastPlaySound].UnPause();
                break;
        }
    }
    
}
