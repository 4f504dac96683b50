using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of shared/JOBS.md, through the example's scene; each starts from a new scene and empty PlayerPrefs.
/// </summary>
public class GameTests
{
    protected PlayerContrller player;

    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        KeyWord.instance.isShowOrNot = null;
        Host.Start();
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerContrller>();
    }

    [Fact]
    public void StartRollsThePlayerForward()
    {
        GameStatusManager.Instance.StartGame();
        Host.Do("run 1");
        Assert.Equal(GameStatusManager.GameState.GAME, GameStatusManager.Instance.gamestate);
        Assert.InRange(player.transform.position.z, 4.9f, 5.1f);
    }
}
