/*
 * Shows one of two panels, for too few diamonds or for too few speed-ups, through
 * UIManager.Instance.EnableUI, and is reached through a static Instance that Awake sets.
 */
using UnityEngine;

/// <summary>
/// 菜单界面中条件不足时的兑换Panel
/// </summary>
public class MenuUIManager : MonoBehaviour
{
    public static MenuUIManager Instance; //单例模式
    public GameObject UnlessDiamondPanel;//钻石不足Panel
    public GameObject UnlessSpeedUpNumberPanel;//加速次数不足Panel

    void Awake()
    {
        Instance=this;
    }

    public void ShowUnlessDiamondPanel()
    {
        UIManager.Instance.EnableUI(UnlessDiamondPanel);
    }

    public void ShowUnlessSpeedUpNumberPanel()
    {
        UIManager.Instance.EnableUI(UnlessSpeedUpNumberPanel);
    }
}
