/*
 * Decides once per calendar day whether the ad button shows, and passes that choice to
 * SDK_Manager. On enable, TimeOperation loads the saved day stamp and ad flag from PlayerPrefs.
 * When the day has changed, it resets the flag to 1, or to 2 when KeyWord's value is "2", and
 * saves both. OnEnable then applies the flag. SetIsShowADButton lets another caller replace the
 * flag, which is saved and stays in effect until the next new day.
 */
using System;
using UnityEngine;

public class TimeManager : MonoBehaviour
{
    public static TimeManager instance;

    private int dateTimeData;
    private string dateTimeDataPlayerPreabsKey = "DATETIMEDATA";

    private int isShowADButton;
    private string isShowADButtonPlayerPrefabsKey = "ISSHOWADBUTTON";

    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnEnable()
    {
        // This must run first so isShowADButton is loaded or reset before it is passed on;
        // KeyWord.instance and SDK_Manager.instance must already exist.
        TimeOperation();
        if (KeyWord.instance.isShowOrNot != "2")
        {
            SDK_Manager.instance.IsShowADButton(this.isShowADButton.ToString());
        }
        else
        {
            SDK_Manager.instance.IsShowADButton(KeyWord.instance.isShowOrNot);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// 保存时间数据
    /// </summary>
    private void SaveDateTimeData()
    {
        PlayerPrefs.SetInt(dateTimeDataPlayerPreabsKey, dateTimeData);
    }

    /// <summary>
    /// 读取时间数据
    /// </summary>
    private void LoadDateTimeData()
    {
        if (PlayerPrefs.HasKey(dateTimeDataPlayerPreabsKey))
        {
            dateTimeData = PlayerPrefs.GetInt(dateTimeDataPlayerPreabsKey);
        }
        else
        {
            // A missing stamp is stored as 0, which TimeOperation treats as a new day.
            dateTimeData = 0;
            SaveDateTimeData();
        }
    }

    /// <summary>
    /// 读取广告开关数据
    /// </summary>
    private void LoadADButtonIsShow()
    {
        if (PlayerPrefs.HasKey(isShowADButtonPlayerPrefabsKey))
        {
            isShowADButton = PlayerPrefs.GetInt(isShowADButtonPlayerPrefabsKey);
        }
        else
        {
            // Defaults to 1 (show) without saving; only a later save persists it.
            isShowADButton = 1;
        }
    }

    /// <summary>
    /// 保存广告开关数据
    /// </summary>
    private void SaveADButtonIsShow()
    {
        PlayerPrefs.SetInt(isShowADButtonPlayerPrefabsKey, isShowADButton);
    }

    /// <summary>
    /// RC传送广告状态数据
    /// </summary>
    /// <param name="value"></param>
    public void SetIsShowADButton(int value)
    {
        this.isShowADButton = value;
        SaveADButtonIsShow();
        SDK_Manager.instance.IsShowADButton(value.ToString());
    }

    /// <summary>
    /// 时间计算
    /// </summary>
    private void TimeOperation()
    {
        // Packs the date as year*10000 + month*100 + day, so each calendar day yields its own
        // integer to compare with the stored one.
        var nowTimeData = DateTime.Now.Year * 10000 + DateTime.Now.Month * 100 + DateTime.Now.Day;
        LoadDateTimeData();
        if (KeyWord.instance.isShowOrNot != "2")
        {
            LoadADButtonIsShow();
        }
        else
        {
            this.isShowADButton = 2;
        }
        
        if (dateTimeData != nowTimeData || dateTimeData == 0)
        {
            if (KeyWord.instance.isShowOrNot != "2")
            {
                isShowADButton = 1;
                SaveADButtonIsShow();
            }
            else
            {
                isShowADButton = 2;
                SaveADButtonIsShow();
            }
            
            dateTimeData = nowTimeData;
            SaveDateTimeData();
        }
    }
}
