/*
 * Passes each SDK request to a method of the same name on the current Android activity through
 * JNI, after logging the request. The constructor fetches the activity once. Every override then
 * goes through Call, which skips the call when no activity was found and turns any exception into
 * a logged warning.
 */
using UnityEngine;

public class SdkForAndroid : SdkBase
{
    private AndroidJavaClass jc;
    private AndroidJavaObject jo;

    public SdkForAndroid()
    {
        // Reads UnityPlayer.currentActivity only once, at construction, so later calls reuse that
        // reference. This needs the Android runtime, and SDK_Manager creates this class only in
        // device builds.
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    /// <summary>
    /// The Java method is looked up by funcName at call time, so each string must match a public
    /// method on the activity exactly.
    /// </summary>
    private void Call(string funcName, params object[] args)
    {
        try
        {
            if (jo != null)
                jo.Call(funcName, args);
        }
        catch (System.Exception e)
        {
            // The exception is not rethrown, so a missing or failing Java method shows up only as
            // a warning and the game keeps running.
            UnityEngine.Debug.LogWarning(e.Message);
        }
    }

    /// <summary>  
    /// 显示横幅  
    /// </summary>  
    public override void showBannerStatic()
    {
        Debug.Log("norroro SdkForAndroid showBannerStatic()");
        Call("showBannerStatic");
    }

    /// <summary>  
    /// 展示插页式  
    /// </summary>  
    public override void showInsertStatic()
    {
        Debug.Log("norroro SdkForAndroid showInsertStatic()");
        Call("showInsertStatic");
    }

    /// <summary>  
    /// 展示原生模板，展示在画面底部  
    /// </summary>  
    public override void showNativeStatic()
    {
        Debug.Log("norroro SdkForAndroid showNativeStatic()");
        Call("showNativeStatic");
    }
    /// <summary>  
    /// 展示Hall原生模板，展示在画面底部  
    /// </summary>  
    public override void showNativeHallStatic()
    {
        Debug.Log("norroro SdkForAndroid showNativeHallStatic()");
        Call("showNativeHallStatic");
    }

    /// <summary>  
    /// 展示激励视频  
    /// </summary>  
    public override void showVideoStatic()
    {
        Debug.Log("norroro SdkForAndroid showVideoStatic()");
        Call("showVideoStatic");
    }

    /// <summary>  
    /// 关闭横幅  
    /// </summary>  
    public override void closeBannerStatic()
    {
        Debug.Log("norroro SdkForAndroid closeBannerStatic()");
        Call("closeBannerStatic");
    }

    /// <summary>  
    /// 返回键监听  
    /// </summary>  
    public override void onPressBack()
    {
        Debug.Log("norroro SdkForAndroid onPressBack()");
        Call("onPressBack");
    }

    /// <summary>  
    /// 获取游戏模式  
    /// </summary>  
    public override void getModuleFlag()
    {
        Debug.Log("norroro SdkForAndroid getModuleFlag()");
        Call("getModuleFlag");
    }

    /// <summary>  
    /// 统一事件统计  
    /// </summary>  
    public override void sendEvent(string eventMsg)
    {
        Debug.Log("norroro SdkForAndroid sendEvent()");
        // Unlike the other calls, this one forwards its argument, eventMsg, as the single
        // parameter to the Java method.
        Call("sendEvent", eventMsg);
    }


    /// <summary>  
    /// 支付回调  
    /// </summary>  
    public override void payPlatform(string orderID, string pName, string param, int money, int flag)
    {
        Debug.Log("norroro SdkForAndroid payPlatform()");
        Call("payPlatform");
    }


    /// <summary>  
    /// 登录回调  
    /// </summary>  
    public override void login()
    {
        Debug.Log("norroro SdkForAndroid login()");
        // The call is made with no arguments, so the matching Java method must take none.
        Call("login");
    }
}
