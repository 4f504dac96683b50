/*
 * Drives one entry in the skin shop. When enabled, it shows its sprite and hooks its Button. It
 * also ticks its toggle if its ID matches the skin ID saved under "SKINID" in PlayerPrefs. A click
 * copies the item's sprites, unlock type and cost into the shared UnlockSkinPrompt. It then sets
 * the prompt's unlocked flag through SkinUIManager and asks SkinUIManager to swap the shop
 * background for the prompt panel. The prompt keeps a reference to this item, so a later use or
 * unlock can tick its toggle.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 皮肤项的UI
/// </summary>
public class SkinItem : MonoBehaviour
{
    /// <summary>
    /// Every item writes into this one shared prompt, so the fields always reflect the last item
    /// clicked.
    /// </summary>
    public UnlockSkinPrompt unlockSkinPrompt;
    public Image SkinShowImage;//界面上皮肤图片
    public Toggle theToggle;//界面上皮肤组件

    public SkinConditionType skinConditionType;//解锁方式
    public bool hasSkill;//是否有技能
    public int ID;//皮肤ID
    public int condition;//解锁所需条件
    public Sprite conditionImage;//展示的条件图片
    public Sprite skinShowImage;//皮肤图片
    public Sprite skill;//技能图片
    /// <summary>
    /// Refreshed from PlayerPrefs by GetUseSkin on each enable, not kept live.
    /// </summary>
    private int skinID;//正在使用的皮肤的ID
    /// <summary>
    /// Same key that UnlockSkinPrompt.SetSkin writes, so the skin chosen there is ticked the next
    /// time the shop opens.
    /// </summary>
    private string skinPlayerPrefbsKey= "SKINID";//用于寻找正在使用皮肤ID的key
    
    private void OnEnable()
    {
        SkinShowImage.sprite = skinShowImage;
        JudgeIsUseSkin();
        Button btn = GetComponent<Button>();

        //监听SkinItemButton点击事件，当点击该皮肤时调用OnSkinItemButtonClick方法
        btn.onClick.AddListener(OnSkinItemButtonClick);   

    }
 // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// 查看当前皮肤ID
    /// </summary>
    private void GetUseSkin()
    {
        if (PlayerPrefs.HasKey(skinPlayerPrefbsKey))
        {
            skinID = PlayerPrefs.GetInt(skinPlayerPrefbsKey);
        }
        else
        {
            // With nothing saved, skin 0 counts as in use, matching the default skin that
            // JudgeIsUnlockOrLock always reports as unlocked.
            skinID = 0;
        }
    }

    /// <summary>
    /// 判断打开皮肤商店时，是否正在使用该皮肤
    /// </summary>
    private void JudgeIsUseSkin()
    {
        GetUseSkin();
        if(ID==skinID)
        {
            theToggle.isOn = true;
        }
        else
        {
            theToggle.isOn = false;
        }
    }

    /// <summary>
    /// 点击后展示皮肤信息界面
    /// </summary>
    private void OnSkinItemButtonClick()
    {
        //绑定ID和皮肤等
        unlockSkinPrompt.targetSkinItem=this;
        unlockSkinPrompt.skinImage.sprite=skinShowImage;
        unlockSkinPrompt.skillImage.sprite=skill;
        if(hasSkill)
        {
            // A wider box is used when the skin has a skill graphic, and a narrower, slightly
            // taller one otherwise.
            unlockSkinPrompt.skillImage.rectTransform.sizeDelta=new Vector2(500,55);
        }
        else
        {
            unlockSkinPrompt.skillImage.rectTransform.sizeDelta=new Vector2(300,60);
        }

        //分解解锁类型
        switch(skinConditionType)
        {
            case SkinConditionType.NO:
                // Free skins show only the no-condition image, with no cost panel.
                UIManager.Instance.EnableUI(unlockSkinPrompt.NoCoditionImage);
                UIManager.Instance.DisableUI(unlockSkinPrompt.UnlockConditionPanel);
                break;
            case SkinConditionType.DIAMOND:
                UIManager.Instance.DisableUI(unlockSkinPrompt.NoCoditionImage);
                UIManager.Instance.EnableUI(unlockSkinPrompt.UnlockConditionPanel);
                unlockSkinPrompt.conditionImage.sprite=conditionImage;
                unlockSkinPrompt.conditionNumber.text=condition.ToString();
                // The icon size differs between diamond and speed-up conditions, while the number
                // text shows condition for both.
                unlockSkinPrompt.conditionImage.rectTransform.sizeDelta=new Vector2(65,70);
                break;
            case SkinConditionType.SPEEDUP:
                UIManager.Instance.DisableUI(unlockSkinPrompt.NoCoditionImage);
                UIManager.Instance.EnableUI(unlockSkinPrompt.UnlockConditionPanel);
                unlockSkinPrompt.conditionImage.sprite=conditionImage;
                unlockSkinPrompt.conditionNumber.text=condition.ToString();
                unlockSkinPrompt.conditionImage.rectTransform.sizeDelta=new Vector2(35,60);
                break;
        }

        //判断是否已解锁/使用
        unlockSkinPrompt.isUnlock=false;
        // isUnlock was reset just above, so a value left by a previously clicked item never
        // carries over; for ID 0 this call also writes the "SKIN0" key.
        if(SkinUIManager.Instance.JudgeIsUnlockOrLock(ID))
        {
            unlockSkinPrompt.UnlockOrUseButton.sprite=unlockSkinPrompt.useImage;
            unlockSkinPrompt.isUnlock=true;
        }
        else
        {
            unlockSkinPrompt.UnlockOrUseButton.sprite=unlockSkinPrompt.unlockImage;
        }

        // Shown last, after every prompt field is filled in.
        SkinUIManager.Instance.ShowUnlock();
    }

    //皮肤的解锁方式
    public enum SkinConditionType
    {
        NO,
        DIAMOND,
        SPEEDUP,
    }


}
