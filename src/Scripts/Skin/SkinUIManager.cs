/*
 * Runs the skin shop screen and the unlock state kept in PlayerPrefs. On each enable it counts
 * unlocked skins and shows the shop background. On the first two openings, counted under
 * "PLAYPROMPTNUMBER", it also plays a voice prompt and keeps background music off until the clip
 * ends. Unlock state is one "SKIN"+ID key per skin, holding 1 when unlocked, and
 * JudgeIsUnlockOrLock reads it for the items, the prompt and the counter. Two CanvasGroups are
 * switched so only one of background and prompt is visible and clickable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 皮肤商店的UI控制
/// </summary>
public class SkinUIManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake with no duplicate check, so the last instance awakened wins.
    /// </summary>
    public static SkinUIManager Instance;//单例模式

    public CanvasGroup SkinBG;//皮肤商店背景
    public CanvasGroup UnlockSkinPrompt;//解锁提示面板
    public Text UnlockNumberText; //解锁数量文本组件

    private AudioSource prompt;//提示音
    private int playPromptNumber;//记录玩家查看解锁条件的次数
    private int number;//记录已解锁的数量


    void Awake()
    {
        Instance=this;
    }

    void OnEnable()
    {
        GetPlayPromptNumber();
        if(playPromptNumber<2) //如果玩家看解锁提示次数不足2次，则播放解锁提示语
        {
            UIManager.Instance.ContrlBGM(0);
            // Saved before playback starts, so an opening closed mid-clip still counts: stored 0
            // becomes 1, 1 becomes 2, and at 2 this block is skipped.
            playPromptNumber++;
            SetPlayPromptNumber();
            prompt=GetComponent<AudioSource>();
            StartCoroutine(PlayPrompt());
        }

        GetUnlockNumber();

        ShowSkinBG();
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // number changes only in GetUnlockNumber; this copies it to the text every frame.
        UnlockNumberText.text=number.ToString(); //更新显示已解锁的数量
    }

    IEnumerator PlayPrompt()
    {
        prompt.Play();
        // Music returns after the clip's length; if the object is disabled first, its coroutines
        // stop and OnDisable restores the music instead.
        yield return new WaitForSeconds(prompt.clip.length);
        UIManager.Instance.ContrlBGM(1);
    }
    private void GetPlayPromptNumber()
    {
        if(PlayerPrefs.HasKey("PLAYPROMPTNUMBER"))
        {
            playPromptNumber=PlayerPrefs.GetInt("PLAYPROMPTNUMBER");
        }
        else{
            playPromptNumber=0;
        }
    }

    private void SetPlayPromptNumber()
    {
        PlayerPrefs.SetInt("PLAYPROMPTNUMBER",playPromptNumber);
    }
    
    public void OnCloseButtonClick()
    {
        UIManager.Instance.DisableUI(this.gameObject);
    }


    private void DisableCanvas(CanvasGroup canvasGroup)
    {
        // Hides the group without deactivating it; no interaction and no raycast blocking let
        // clicks pass through.
        canvasGroup.alpha=0;
        canvasGroup.interactable=false;
        canvasGroup.blocksRaycasts=false;
    }

    private void EnableCanvas(CanvasGroup canvasGroup)
    {
        canvasGroup.alpha=1;
        canvasGroup.interactable=true;
        canvasGroup.blocksRaycasts=true;
    }

    public void ShowSkinBG()
    {
        EnableCanvas(SkinBG);
        DisableCanvas(UnlockSkinPrompt);
    }

    public void ShowUnlock()
    {
        EnableCanvas(UnlockSkinPrompt);
        DisableCanvas(SkinBG);
    }


    /// <summary>
    /// 侦测存储中的键值对，判断该皮肤是上锁还是已解锁
    /// </summary>
    public bool JudgeIsUnlockOrLock(int ID)
    {
        // For ID 0, "SKIN0"=1 is written on every call and true is returned without reading.
        if (ID==0)     //默认皮肤无需解锁，没有键值对，用该方法创建
        {
            string key = "SKIN"+ID;
            PlayerPrefs.SetInt(key,1);
            return true;
        }

        if(PlayerPrefs.HasKey("SKIN"+ID))
        {
            int isUnlock = PlayerPrefs.GetInt("SKIN"+ID);
            // Any stored value other than 1 counts as locked.
            if(isUnlock==1)
            {
                return true;
            }
        }
        return false;

    }

    public void GetUnlockNumber()
    {
        number=0;
        // IDs 0 through 8 are checked, so the count runs from 1 to 9 because ID 0 always counts.
        for(int i=0;i<9;i++)
        {
            if(JudgeIsUnlockOrLock(i))//遍历所有ID，判断是否已解锁，记录已解锁的ID
            {
                number++;
            }
        }
    }

    void OnDisable()
    {
        if(prompt!=null && prompt.isPlaying) //如果玩家播放声音时还未播放完，则立刻停止
        {
            prompt.Stop();
            UIManager.Instance.ContrlBGM(1);
        }
    }
}
