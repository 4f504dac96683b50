/*
 * Default SDK implementation in which every virtual method only writes a fixed debug log line.
 * SDK_Manager creates this class on any build except an Android player, where it uses a subclass
 * instead.
 */
using UnityEngine;

/// <summary>
/// Has no state, so SDK_Manager can create it with new and use it right away.
/// </summary>
public class SdkBase
{
    public virtual void showBannerStatic()
    {
        Debug.Log("norroro SdkBase showBannerStatic()");
    }
    public virtual void showInsertStatic()
    {
        Debug.Log("norroro SdkBase showInsertStatic()");
    }
    public virtual void showNativeStatic()
    {
        Debug.Log("norroro SdkBase showNativeStatic()");
    }
    public virtual void showNativeHallStatic()
    {
        Debug.Log("norroro SdkBase showNativeHallStatic()");
    }
    public virtual void showVideoStatic()
    {
        Debug.Log("norroro SdkBase showVideoStatic()");
    }
    public virtual void closeBannerStatic()
    {
        Debug.Log("norroro SdkBase closeBannerStatic()");
    }
    public virtual void onPressBack()
    {
        Debug.Log("norroro SdkBase onPressBack()");
    }
    public virtual void getModuleFlag()
    {
        Debug.Log("norroro SdkBase getModuleFlag()");
    }
    /// <summary>  
    /// 统一事件统计  
    /// </summary>  
    public virtual void sendEvent(string eventMsg)
    {
        // eventMsg is ignored here, and only a fixed message is logged.
        Debug.Log("SdkBase sendEvent()");
    }
    /// <summary>  
    /// 支付回调  
    /// </summary>  
    public virtual void payPlatform(string orderID, string pName, string param, int money, int flag)
    {
        // None of the payment arguments reach the log.
        Debug.Log("norroro SdkBase payPlatform()");
    }
    /// <summary>  
    /// 登录回调  
    /// </summary>  
    public virtual void login()
    {
        // Nothing is returned and no callback runs, so SDK_Manager.Login gets no result from this
        // base version.
        Debug.Log("norroro SdkBase login()");
    }
}
