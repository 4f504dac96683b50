using UnityEngine;

public class SDK_Manager : MonoBehaviour
{
    private static SDK_Manager _instance;
    public static SDK_Manager instance
    {
        get
        {
            return _instance;
        }
        set
        {
            _instance = value;
        }
    }

    private SdkBase sdk;

    public GameObject ADButton;

    void Awake()
    {
        _instance = this;
#if UNITY_ANDROID && !UNITY_EDITOR
        sdk = new SdkForAndroid();
#else
        sdk = new SdkBase();
#endif
    }


    /// <summary>  
    /// 显示横幅  
    /// </summary>  
    public void ShowBanner()
    {
        sdk.showBannerStatic();
    }

    /// <summary>  
    /// 展示插页式  
    /// </summary>  
    public void ShowInsert()
    {
        sdk.showInsertStatic();
    }

    /// <summary>  
    /// 展示原生模板，展示在画面底部  
    /// </summary>  
    public void ShowNative()
    {
        sdk.showNativeStatic();
    }
    /// <summary>  
    /// 展示Hall原生模板，展示在画面底部  
    /// </summary>  
    public void ShowNativeHall()
    {
        sdk.showNativeHallStatic();
    }

    /// <summary>  
    /// 展示激励视频  
    /// </summary>  
    public void ShowVideoStatic()
    {
        sdk.showVideoStatic();
    }

    /// <summary>  
    /// 关闭横幅  
    /// </summary>  
    public void CloseBanner()
    {
        sdk.closeBannerStatic();
    }

    /// <summary>  
    /// 返回键监听  
    /// </summary>  
    public void OnPressBack()
    {
        sdk.onPressBack();
    }

    /// <summary>  
    /// 获取游戏模式  
    /// </summary>  
    public void GetModuleFlag()
    {
        sdk.getModuleFlag();
    }

    /// <summary>  
    /// 统一事件统计  
    /// </summary>  
    public void SendEvent()
    {

    }


    /// <summary>  
    /// 支付回调  
    /// </summary>  
    public void PayPlatform()
    {

    }


    /// <summary>  
    /// 登录回调  
    /// </summary>  
    public void Login()
    {
        sdk.login();
    }

    /// <summary>
    /// 设置广告按钮是否显示
    /// </summary>
    /// <param name="isOrNot"></param>
    public void IsShowADButton(string isOrNot = "1")
    {
        Debug.Log("norroro isOrNot == " + isOrNot);
        if (isOrNot == "1")
        {
            UIManager.Instance.EnableUI(ADButton);
        }
        else
        {
            UIManager.Instance.DisableUI(ADButton);
        }
        KeyWord.instance.isShowOrNot = isOrNot;
    }
}
