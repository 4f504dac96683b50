/*
 * Panel with close and start buttons. Start runs the same launch sequence as the speed-up panel
 * but also calls ContrlBGM(-1) before switching the background and game UI.
 */
using UnityEngine;

/// <summary>
/// 条件不足导致地兑换Panel
/// </summary>
public class UnlessPanelManager : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public void OnCloseButtonClick()
    {
        // Deactivates the panel's GameObject through UIManager rather than fading a CanvasGroup.
        UIManager.Instance.DisableUI(this.gameObject);
    }

    public void OnStartButtonClick() //直接调用gamestatusmanger的方法
    {
        GameStatusManager.Instance.isFirstGame=true;
        GameStatusManager.Instance.isRevival=false;
        GameStatusManager.Instance.gamestate = GameStatusManager.GameState.PAUSE;
        GameStatusManager.Instance.StartGame();
        UIManager.Instance.ContrlBGM(-1);//停止当前播放的BGM
        UIManager.Instance.SetBG();
        UIManager.Instance.SetGameUI();
    }

}
