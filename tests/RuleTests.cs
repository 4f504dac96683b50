/*
 * Drives a game scene through the base class's host with clicks and drags and advances the run
 * past given positions. Each test then checks speed, game state, hp, shield count or stored
 * PlayerPrefs values against one rule.
 */
using UnityEngine;
using Xunit;
using static GameStatusManager.GameState;

// The rules the game rests on, with their branches and error paths
public class RuleTests : SceneTest
{
    [Fact]
    public void FrozenNeedsAChargeStepsSpeedDownByOneAndEndsWithTheGame()
    {
        Host.Do("click StartButton");
        Host.Do("click FrozenButton");
        // With no freeze charge, the click changes nothing and time keeps its normal scale.
        Assert.Equal(1f, Time.timeScale);
        player.IncreaseFrozenNumber(1);
        Host.Do("click FrozenButton");
        RunPast(10);
        Assert.Equal(11, Speed());
        RunPast(14.5f);
        // One freeze steps speed down by exactly one, here from 11 to 10.
        Assert.Equal(10, Speed());
        Host.Do("drag 1000");
        Assert.Equal(GAMEOVER, State);
        // Ending the game in mid-freeze puts the time scale back to 1.
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ABrickOneMetreAfterAnotherCountsButDoesNotSpeedUpAgain()
    {
        Host.Do("click StartButton");
        RunPast(10);
        GameObject brick = new GameObject("SpeedUpBrick");
        brick.transform.position = new Vector3(0, -0.5f, 11);
        brick.AddComponent<SpeedUpBrickContrller>();
        RunPast(11.2f);
        // The brick at z 11 comes one metre after the one at z 10, so the stored count rises to 2
        // while speed stays 11.
        Assert.Equal(2, PlayerPrefs.GetInt("SPEEDUPNUMBER"));
        Assert.Equal(11, Speed());
    }

    [Fact]
    public void APierCostsHpUnlessThePlayerIsRisingAndTheLaneIsOnlyLeftOnTheGround()
    {
        Host.Do("click StartButton");
        RunPast(19.5f);
        Host.Do("drag 500");
        Assert.Equal(GAME, State);
        Assert.True(player.transform.position.x > 3.5f);
        RunUntil(() => State != GAME);
        Assert.InRange(Z, 22.5f, 23.5f);
        Host.Start();
        // The player is fetched again after Host.Start so later checks read the restarted run's
        // player.
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerContrller>();
        Host.Do("click StartButton");
        RunPast(15);
        Host.Do("drag 125");
        RunPast(22);
        Assert.Equal(2, player.hp);
    }

    [Fact]
    public void TakingASkinBackTakesNoMoreThanThePlayerHas()
    {
        player.IncreaseShieldNumber(2);
        PlayerPrefs.SetInt("SKINID", 5);
        GameStatusManager.Instance.SetSkin();
        // Skin 5 adds two shields, so the count goes from 2 to 4.
        Assert.Equal(4, player.ReturnShieldNumber());
        PlayerPrefs.SetInt("SKINID", 0);
        GameStatusManager.Instance.SetSkin();
        Assert.Equal(2, player.ReturnShieldNumber());
        PlayerPrefs.SetInt("SKINID", 5);
        GameStatusManager.Instance.SetSkin();
        player.ReduceShieldNumber(3);
        PlayerPrefs.SetInt("SKINID", 0);
        GameStatusManager.Instance.SetSkin();
        // After 3 of the 4 shields are spent, taking back the skin's two stops at 0 rather than
        // going negative.
        Assert.Equal(0, player.ReturnShieldNumber());
        Assert.Equal(0, PlayerPrefs.GetInt("SHIELDNUMBER"));
    }

    [Fact]
    public void SpeedUpSkinsNeedEnoughSpeedUps()
    {
        PlayerPrefs.SetInt("SPEEDUPNUMBER", 3);
        Host.Do("click ShopButton");
        Host.Do("click Skin4");
        Host.Do("click UseOrUnlockButton");
        Assert.True(Shown("UnlessSpeedUpPanel"));
        // With only 3 speed-ups, Skin4 is refused and nothing is spent or unlocked.
        Assert.Equal(3, PlayerPrefs.GetInt("SPEEDUPNUMBER"));
        Assert.Equal(0, PlayerPrefs.GetInt("SKIN4"));
        Host.Do("click PromptCloseButton");
        Host.Do("click Skin2");
        Host.Do("click UseOrUnlockButton");
        // Skin2 costs two speed-ups, so the count drops from 3 to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("SPEEDUPNUMBER"));
        Assert.Equal(1, PlayerPrefs.GetInt("SKIN2"));
        Assert.Equal("skin2", Skin);
    }
}
