/*
 * Backs the unlock/use dialog that a SkinItem fills in before it is shown. Its one action button
 * either equips the skin or, when the skin is locked, unlocks it first. Unlocking is free, or paid
 * with diamonds or speed-ups through DataManager. Equipping writes "SKINID", ticks the item's
 * toggle, has GameStatusManager apply the skin and returns to the shop background. When the player
 * cannot pay, a MenuUIManager panel opens and the dialog stays up.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 未解锁皮肤的展示ui控制、解锁条件的判定与控制
/// </summary>
public class UnlockSkinPrompt : MonoBehaviour
{
    /// <summary>
    /// Set by SkinItem on click; null until some item has been clicked.
    /// </summary>
    [HideInInspector]
    public SkinItem targetSkinItem;//用于控制点击皮肤后，对应解锁提示的显示

    /// <summary>
    /// Set by SkinItem from SkinUIManager.JudgeIsUnlockOrLock; decides whether the button means use
    /// or unlock.
    /// </summary>
    [HideInInspector]
    public bool isUnlock;//判断是否已解锁该皮肤


    public Sprite useImage;//解锁显示图片--Use
    public Sprite unlockImage;//解锁显示图片--unlock
    public Image UnlockOrUseButton;//解锁/使用按钮
    public Image skinImage;//皮肤图片
    public Image skillImage;//技能图片

    public GameObject NoCoditionImage;//无需解锁图片
    public GameObject UnlockConditionPanel;//解锁条件面板
    public Image conditionImage;//解锁条件图片
    public Text conditionNumber;//需要解锁条件数量

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnUseOrUnlockButtonClick()
    {
        if(isUnlock) //如果为使用按钮，执行切换皮肤的相关方法
        {
            SetSkin(targetSkinItem.ID);//存储当前皮肤ID，方便玩家进入游戏时看到之前使用的皮肤
            targetSkinItem.theToggle.isOn=true;//执行皮肤item函数，改变Toggle状态
            GameStatusManager.Instance.SetSkin();//最后必须更改玩家游戏场上的皮肤，方法放在最后
            SkinUIManager.Instance.ShowSkinBG();//返回皮肤界面
            
        }
        else{//如果为解锁按钮，执行相关解锁方法

            switch(targetSkinItem.skinConditionType)//判断解锁条件
            {
                case SkinItem.SkinConditionType.NO://判断是否能解锁，然后解锁皮肤，存储解锁信息，执行相关换肤方法
                    // No payment step, so the unlock is written straight to PlayerPrefs.
                    UnlockSkin(targetSkinItem.ID);
                    SetSkin(targetSkinItem.ID);
                    targetSkinItem.theToggle.isOn=true;
                    GameStatusManager.Instance.SetSkin();
                    SkinUIManager.Instance.ShowSkinBG();
                    break;

                case SkinItem.SkinConditionType.DIAMOND:
                    // The cost is targetSkinItem.condition; unlocking and equipping happen only
                    // when ReduceDiamondNumber returns true.
                    if(DataManager.Instance.ReduceDiamondNumber(targetSkinItem.condition)) //判断玩家是否有充足的钻石，减少相应的钻石
                    {
                        UnlockSkin(targetSkinItem.ID);
                        SetSkin(targetSkinItem.ID);
                        targetSkinItem.theToggle.isOn=true;
                        SkinUIManager.Instance.GetUnlockNumber();//解锁成功后，重新查看皮肤商店已解锁的数量
                        GameStatusManager.Instance.SetSkin();
                        SkinUIManager.Instance.ShowSkinBG();
                    }
                    else //钻石不足，显示兑换页面
                    {
                        // The prompt stays visible and isUnlock stays false, so another press
                        // retries the purchase.
                        MenuUIManager.Instance.ShowUnlessDiamondPanel();
                    }
                    break;

                case SkinItem.SkinConditionType.SPEEDUP:
                    if(DataManager.Instance.ReduceSpeedUpNumber(targetSkinItem.condition))//判断玩家是否有充足的加速次数，减少相应次数
                    {
                        UnlockSkin(targetSkinItem.ID);
                        SetSkin(targetSkinItem.ID);
                        targetSkinItem.theToggle.isOn=true;
                        SkinUIManager.Instance.GetUnlockNumber();//解锁成功后，重新查看皮肤商店已解锁的数量
                        GameStatusManager.Instance.SetSkin();
                        SkinUIManager.Instance.ShowSkinBG();
                    }
                    else //加速次数不足，显示兑换页面
                    {
                        // As with diamonds, nothing is saved and the prompt stays open.
                        MenuUIManager.Instance.ShowUnlessSpeedUpNumberPanel();
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// 存储指定Id的皮肤已解锁
    /// </summary>
    /// <param name="ID"></param>
    private void UnlockSkin(int ID)
    {
        // Same key format that SkinUIManager.JudgeIsUnlockOrLock reads, where 1 means unlocked.
        string key="SKIN"+ID;
        PlayerPrefs.SetInt(key,1);
    }
    
    /// <summary>
    /// 存储当前使用的ID
    /// </summary>
    /// <param name="ID"></param>
    private void SetSkin(int ID)
    {
        // Read back by SkinItem.GetUseSkin to tick the matching toggle the next time the shop
        // opens.
        PlayerPrefs.SetInt("SKINID",ID);
    }

    /// <summary>
    /// 对应返回按钮的方法
    /// </summary>
    public void OnCloseButtonClick()
    {
        // Only swaps the CanvasGroups back; nothing is saved.
        SkinUIManager.Instance.ShowSkinBG();
    }
}
