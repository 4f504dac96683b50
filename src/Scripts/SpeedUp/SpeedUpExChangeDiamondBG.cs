/*
 * Panel that shows the current speed-up count from DataManager every frame and offers close and
 * start. Start marks a first, non-revival run in PAUSE state on GameStatusManager, calls
 * StartGame, then switches UIManager to the game background and UI.
 */
using UnityEngine;
using UnityEngine.UI;
public class SpeedUpExChangeDiamondBG : MonoBehaviour
{
    public Text SpeedUpNumberText;//加速次数
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame, so the text follows any change DataManager makes while the panel is
        // open.
        SpeedUpNumberText.text=DataManager.Instance.ReturnSpeedUpNumber().ToString();
    }

    public void OnCloseButtonClick()
    {
        UIManager.Instance.DisableUI(this.gameObject);
    }

    public void OnStartButtonClick() //直接调用gamestatusmanger的方法
    {
        GameStatusManager.Instance.isFirstGame=true;
        GameStatusManager.Instance.isRevival=false;
        GameStatusManager.Instance.gamestate = GameStatusManager.GameState.PAUSE;
        GameStatusManager.Instance.StartGame();
        UIManager.Instance.SetBG();
        UIManager.Instance.SetGameUI();
    }

}
