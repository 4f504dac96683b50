/*
 * Plays the example scene through Host and checks each thing a player can do. SceneTest's
 * constructor runs before each test and builds a fresh scene from cleared PlayerPrefs. Its helpers
 * step PlayerLoop frame by frame until a condition holds and read the player's position, state,
 * skin, speed and the music. Tests mostly use Host.Do, as the console does, and call managers
 * directly where no button exists. Parallel runs are turned off for the assembly because the
 * scene, PlayerPrefs, singletons and Console output are shared statics.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameStatusManager.GameState;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A new scene of the example, with empty PlayerPrefs, for each test
public abstract class SceneTest
{
    protected PlayerContrller player;

    protected SceneTest()
    {
        // Prefs are cleared and KeyWord.instance.isShowOrNot is set to null before Host.Start, so
        // the new scene does not read values left by an earlier test.
        PlayerPrefs.DeleteAll();
        KeyWord.instance.isShowOrNot = null;
        Host.Start();
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerContrller>();
    }

    protected float Z => player.transform.position.z;
    protected GameStatusManager.GameState State => GameStatusManager.Instance.gamestate;
    protected string Skin => player.GetComponent<MeshRenderer>().material.name;
    /// <summary>
    /// True when GameObject.Find sees the object, that is, when it is active in the hierarchy;
    /// unlike Host.Shown, it ignores CanvasGroup alpha.
    /// </summary>
    protected static bool Shown(string name) => GameObject.Find(name) != null;
    /// <summary>
    /// Index 1 is the second clipless source that Scene.Build adds to UIManager.
    /// </summary>
    protected static AudioSource Music => GameObject.Find("UIManager").GetComponents<AudioSource>()[1];

    /// <summary>
    /// The condition is checked before each frame, so stepping stops as soon as it holds; after at
    /// most seconds / Time.frame frames the final assertion fails the test instead of looping on.
    /// </summary>
    protected static void RunUntil(Func<bool> done, float seconds = 30)
    {
        for (int i = 0; i < seconds / Time.frame && !done(); i++)
        {
            PlayerLoop.Step();
        }
        Assert.True(done());
    }

    protected static void RunPast(float z)
    {
        RunUntil(() => GameObject.FindGameObjectWithTag("Player").transform.position.z > z);
    }

    protected static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;

    // metres a second, from one frame
    protected float Speed()
    {
        float z = Z;
        PlayerLoop.Step();
        // Distance over the frame's deltaTime, rounded: 0.1 in a frame of 0.02 gives 5.
        return (float)Math.Round((Z - z) / Time.deltaTime);
    }
}

// One test for each thing the player does
public class GameTests : SceneTest
{
    [Fact]
    public void MenuThenStart()
    {
        Assert.Equal(MENU, State);
        Assert.True(Music.isPlaying);
        Assert.True(Shown("MenuUI"));
        Host.Do("click StartButton");
        Assert.Equal(GAME, State);
        Assert.True(Shown("GameUI"));
        Assert.False(Shown("MenuUI"));
        // The StartButton's SetBG listener is expected to show the background of the current map.
        Assert.Same(UIManager.Instance.BGList[GameStatusManager.Instance.ReturnMapID()], UIManager.Instance.BackGroundImage.sprite);
        Assert.InRange(Z, 0, 0.2f);
        Assert.Equal(3, player.hp);
    }

    [Fact]
    public void StartRollsThePlayerForward()
    {
        GameStatusManager.Instance.StartGame();
        // A malformed run must not advance time, so the later "run 1" alone accounts for the
        // expected z of about 5.
        Host.Do("run x");
        Host.Do("run 1");
        Assert.Equal(GAME, State);
        Assert.InRange(Z, 4.9f, 5.1f);
        Assert.Equal((int)Mathf.Floor(Z), player.score);
        // Compared to 3 decimals, as in Scene.Build's camera at z -3.
        Assert.Equal(Z - 3, GameObject.Find("Main Camera").transform.position.z, 3);
    }

    [Fact]
    public void DraggingSteersAndOffTheLaneEndsTheGame()
    {
        Host.Do("click StartButton");
        Host.Do("drag 150");
        // 150 pixels moving the player 1.2 means 0.008 a pixel; 500 pixels would be 4, well past
        // the lane edge at 1.5.
        Assert.Equal(1.2f, player.transform.position.x, 2);
        Host.Do("drag 500");
        Assert.Equal(GAMEOVER, State);
        Assert.True(Shown("GameOverUI"));
    }

    [Fact]
    public void ObstaclesCostHpThenTheLastOneEndsTheRun()
    {
        Host.Do("click StartButton");
        RunUntil(() => player.hp < 3);
        // The Stack at world z 32 is 0.3 thick, so contact is expected just before 32.
        Assert.InRange(Z, 31.4f, 32f);
        Assert.Equal(2, GameObject.Find("HpSlider").GetComponent<Slider>().value);
        Assert.False(player.GetComponent<Collider>().enabled);
        // During the hurt time the collider is off and the skin flickers; after 2 seconds both are
        // expected back.
        Host.Do("run 0.2");
        Assert.Equal("flicker0", Skin);
        Host.Do("run 1.8");
        Assert.True(player.GetComponent<Collider>().enabled);
        Assert.Equal("skin0", Skin);
        RunUntil(() => player.hp < 2);
        // The second hit comes from the rotating bar at world z 44.
        Assert.InRange(Z, 43.4f, 44f);
        RunUntil(() => State != GAME);
        // The third hit leaves the state at PAUSE with the explosion sound playing; half a second
        // later it is GAMEOVER.
        Assert.Equal(PAUSE, State);
        Assert.Equal(0, player.hp);
        Assert.True(GameObject.Find("HitParticle").GetComponent<AudioSource>().isPlaying);
        Host.Do("run 0.5");
        Assert.Equal(GAMEOVER, State);
        Assert.True(Shown("GameOverUI"));
    }

    [Fact]
    public void AShieldTakesTheHit()
    {
        // "1" reaches SendMessage as an int, adding one shield before the run.
        Host.Do("send Player IncreaseShieldNumber 1");
        Host.Do("click StartButton");
        Host.Do("click ShieldButton");
        Assert.True(Shown("Shield"));
        // Past 33 the player has gone through the Stack at 32; the shield is expected to take the
        // hit and be used up.
        RunPast(33);
        Assert.Equal(3, player.hp);
        Assert.Equal(0, player.ReturnShieldNumber());
        Assert.False(Shown("Shield"));
    }

    [Fact]
    public void FrozenHalvesTimeForFiveSeconds()
    {
        Host.Do("send Player IncreaseFrozenNumber 1");
        Host.Do("click StartButton");
        Host.Do("click FrozenButton");
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal(0, PlayerPrefs.GetInt("FROZENNUMBER"));
        Assert.True(Shown("FrozenEffect"));
        Host.Do("run 10");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("FrozenEffect"));
    }

    [Fact]
    public void PassingADiamondCollectsIt()
    {
        Host.Do("click StartButton");
        Assert.True(Shown("Diamond"));
        // The diamond sits at z 6 in the first brick piece; collecting it saves one diamond and
        // plays the player's second AudioSource.
        RunPast(6);
        Assert.False(Shown("Diamond"));
        Assert.Equal(1, PlayerPrefs.GetInt("DIAMONDNUMBER"));
        Assert.True(player.GetComponents<AudioSource>()[1].isPlaying);
    }

    [Fact]
    public void ASpeedUpBrickSpeedsUpThenFallsBack()
    {
        Host.Do("click StartButton");
        // Past the speed-up brick at z 10, speed is expected to be 11 and one speed-up saved;
        // speed and particle values then step down until speed 5 is reached past 29.
        RunPast(10);
        Assert.Equal(11, Speed());
        Assert.Equal(1, PlayerPrefs.GetInt("SPEEDUPNUMBER"));
        Assert.Equal(30, GameStatusManager.Instance.speedParticle.startSpeed);
        RunPast(14.5f);
        Assert.Equal(9, Speed());
        Assert.Equal(100, GameStatusManager.Instance.speedParticle.emissionRate);
        RunPast(19.1f);
        Assert.Equal(10, GameStatusManager.Instance.speedParticle.startSpeed);
        RunPast(29);
        Assert.Equal(5, Speed());
        Assert.Equal(5, GameStatusManager.Instance.speedParticle.startSpeed);
        // a boost that a jump cuts into still falls back after landing
        GameStatusManager.Instance.StartGame();
        // An extra brick at world z 17 sits between the piece's speed-up brick at 10 and its jump
        // brick at 20.
        new GameObject("SpeedUpBrick").AddComponent<SpeedUpBrickContrller>().transform.position = new Vector3(0, -0.5f, 17);
        RunPast(27);
        Assert.Equal(11, Speed());
    }

    [Fact]
    public void AJumpBrickClearsThePierBehindIt()
    {
        Host.Do("click StartButton");
        // The jump from the brick at 20 should lift the player above 0.3 before the pier at 21.5,
        // and land back at y -0.27 with hp and speed unchanged.
        RunUntil(() => Z >= 21.4f);
        Assert.True(player.transform.position.y > 0.3f);
        RunPast(24);
        Assert.Equal(-0.27f, player.transform.position.y, 3);
        Assert.Equal(3, player.hp);
        Assert.Equal(5, Speed());
    }

    [Fact]
    public void AnEmptyBrickDropsThePlayer()
    {
        Host.Do("click StartButton");
        RunPast(24);
        // -125 pixels at 0.008 a pixel puts the player at x -1, the EmptyStack's x, which sits at
        // world z 28.
        Host.Do("drag -125");
        RunUntil(() => State != GAME);
        Assert.InRange(Z, 27, 28.5f);
        Assert.True(player.transform.position.y <= -2.5f);
        Assert.True(Shown("GameOverUI"));
    }

    [Fact]
    public void RevivalGoesBackToTheCheckPoint()
    {
        Host.Do("click StartButton");
        GameObject map = GameObject.Find("Map");
        RunPast(16);
        // Passing the CheckPoint at z 14 records it.
        Assert.Equal(14, player.checkPoint);
        Host.Do("drag 500");
        Assert.Equal(GAMEOVER, State);
        player.IncreaseShieldNumber(1);
        GameStatusManager.Instance.isRevival = true;
        GameStatusManager.Instance.StartGame();
        // Compared through ToString, so the values must agree to two decimals.
        Assert.Equal(new Vector3(0, -0.27f, 14).ToString(), player.transform.position.ToString());
        Assert.Equal(3, player.hp);
        Assert.True(player.shieldProtect);
        Assert.Equal(GAME, State);
        Host.Do("run 0.1");
        // Revival keeps the same Map object, unlike the fresh start in the next test.
        Assert.Same(map, GameObject.Find("Map"));
    }

    [Fact]
    public void TheMapLaysNewPiecesAndAFreshStartLaysItAnew()
    {
        Host.Do("click StartButton");
        Transform map = GameObject.Find("Map").transform;
        RunUntil(() => Z >= 52.1f);
        // At 52.1 the piece at 0 is expected to be gone and a new BrickPiece laid at 52 after the
        // obstacle piece at 26.
        Assert.Equal(2, map.childCount);
        Assert.Equal(26, map.GetChild(0).position.z);
        Assert.Equal("BrickPiece", map.GetChild(1).gameObject.name);
        Assert.Equal(52, map.GetChild(1).position.z);
        GameStatusManager.Instance.StartGame();
        Host.Do("run 0.02");
        Transform fresh = GameObject.Find("Map").transform;
        // A fresh StartGame is expected to bring a new Map starting at z 0 and to deactivate the
        // old one.
        Assert.NotSame(map, fresh);
        Assert.False(map.gameObject.activeInHierarchy);
        Assert.Equal(0, fresh.GetChild(0).position.z);
    }

    [Fact]
    public void MovingStacksShowAndStopAndTheAxisTurns()
    {
        Host.Do("click StartButton");
        GameObject moving = GameObject.Find("MoveStack");
        Quaternion axis = GameObject.Find("Axis").transform.rotation;
        Assert.False(moving.GetComponent<MeshRenderer>().enabled);
        // 36.5 is just past 48 minus the show distance of 12.
        RunPast(36.5f);
        Assert.True(moving.GetComponent<MeshRenderer>().enabled);
        Assert.InRange(moving.transform.position.x, 1.1f, 3.99f);
        RunPast(45);
        // Moving from x 4 toward 1, the stack is expected to stop exactly at 1 and to have turned,
        // since isRotate is set.
        Assert.Equal(1, moving.transform.position.x);
        Assert.NotEqual(1, moving.transform.rotation.w, 3);
        Assert.NotEqual(axis.w, GameObject.Find("Axis").transform.rotation.w);
    }

    [Fact]
    public void TheShopUnlocksAndPutsOnSkins()
    {
        PlayerPrefs.SetInt("DIAMONDNUMBER", 4);
        Host.Do("click ShopButton");
        // Before any purchase the count is expected to be "1"; it becomes "2" after Skin3 is
        // unlocked.
        Assert.Equal("1", TextOf("UnlockNumberText"));
        Assert.True(GameObject.Find("SkinShop").GetComponent<AudioSource>().isPlaying);
        Host.Do("click Skin3");
        Assert.False(Shown("NoConditionImage"));
        Assert.Equal("3", TextOf("ConditionNumber"));
        Assert.Equal("skill3", GameObject.Find("SkillImage").GetComponent<Image>().sprite.name);
        // Skin3 costs 3 of the 4 diamonds and has a skill, so one shield is expected; putting
        // skin0 back on takes the shield away.
        Host.Do("click UseOrUnlockButton");
        Assert.Equal(1, PlayerPrefs.GetInt("DIAMONDNUMBER"));
        Assert.Equal("skin3", Skin);
        Assert.Equal(1, player.ReturnShieldNumber());
        Assert.Equal("2", TextOf("UnlockNumberText"));
        Host.Do("click Skin0");
        Assert.True(Shown("NoConditionImage"));
        Host.Do("click UseOrUnlockButton");
        Assert.Equal("skin0", Skin);
        Assert.Equal(0, player.ReturnShieldNumber());
        Host.Do("click Skin5");
        // Skin5 costs 5 with 1 diamond left, so the diamond panel is expected to open and no
        // diamonds to be spent.
        Host.Do("click UseOrUnlockButton");
        Assert.True(Shown("UnlessDiamondPanel"));
        Assert.Equal(1, PlayerPrefs.GetInt("DIAMONDNUMBER"));
        Host.Do("click PromptCloseButton");
        Host.Do("click ShopCloseButton");
        Assert.False(Shown("SkinShop"));
    }

    [Fact]
    public void ThePanelsShowCloseAndStartAFreshGame()
    {
        PlayerPrefs.SetInt("SPEEDUPNUMBER", 1);
        MenuUIManager.Instance.ShowUnlessSpeedUpNumberPanel();
        Host.Do("run 0.02");
        Assert.Equal("1", TextOf("SpeedUpNumberText"));
        Host.Do("click SpeedUpPanelCloseButton");
        Assert.False(Shown("UnlessSpeedUpPanel"));
        MenuUIManager.Instance.ShowUnlessSpeedUpNumberPanel();
        Host.Do("click SpeedUpPanelStartButton");
        Assert.Equal(GAME, State);
        Host.Do("drag 500");
        Host.Do("click HomeButton");
        Host.Do("click DiamondPanelCloseButton");
        MenuUIManager.Instance.ShowUnlessDiamondPanel();
        Host.Do("click DiamondPanelStartButton");
        Assert.Equal(GAME, State);
        Assert.InRange(Z, 0, 0.2f);
        // After a fresh start from the diamond panel the music is expected to be off; SetIsOpenBGM
        // is then called with 0 and 1 in a running game before the run ends.
        Assert.False(Music.isPlaying);
        UIManager.Instance.SetIsOpenBGM(0);
        UIManager.Instance.SetIsOpenBGM(1);
        Host.Do("drag 500");
        Assert.True(Shown("GameOverUI"));
    }

    [Fact]
    public void MusicSwitchesOffAndOnAndPausesForGameOver()
    {
        // The buttons pass 0 and 1, which the test expects to find saved under ISOPENBGM.
        Host.Do("click MusicOffButton");
        Assert.False(Music.isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("ISOPENBGM"));
        Host.Do("click MusicOnButton");
        Assert.True(Music.isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("ISOPENBGM"));
        Host.Do("click StartButton");
        Host.Do("drag 500");
        Assert.False(Music.isPlaying);
    }

    [Fact]
    public void ThePromptSliderRunsAndItsPromptPausesTheMusic()
    {
        Slider slider = GameObject.Find("PropmtSlider").GetComponent<Slider>();
        Host.Do("run 1");
        // The slider is expected to fall over time: between 0.7 and 0.9 after one second, and
        // between 0.3 and 0.6 after two.
        Assert.InRange(slider.value, 0.7f, 0.9f);
        Host.Do("run 1");
        Assert.InRange(slider.value, 0.3f, 0.6f);
        Host.Do("send PropmtSlider SetPlayPrompt 3");
        Assert.True(Music.isPlaying);
        // Of the two values sent, only 2 is expected to pause the music and play the slider's
        // 1.5-second prompt, after which the music returns.
        Host.Do("send PropmtSlider SetPlayPrompt 2");
        Assert.False(Music.isPlaying);
        Assert.True(slider.GetComponent<AudioSource>().isPlaying);
        Host.Do("run 1.5");
        Assert.True(Music.isPlaying);
    }

    [Fact]
    public void EachAdCallReachesTheAndroidSide()
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        // Console.Out is replaced by a StringWriter so the last line written can be read; the
        // finally block restores it for later tests.
        Console.SetOut(output);
        try
        {
            // Each pair names the message sent to SDK_Manager and the Android method that is
            // expected to be the last one logged.
            foreach (string call in new[] { "ShowBanner:showBannerStatic", "ShowInsert:showInsertStatic", "ShowNative:showNativeStatic",
                "ShowNativeHall:showNativeHallStatic", "ShowVideoStatic:showVideoStatic", "CloseBanner:closeBannerStatic",
                "OnPressBack:onPressBack", "GetModuleFlag:getModuleFlag", "Login:login" })
            {
                string[] names = call.Split(':');
                Host.Do("send SDK_Manager " + names[0]);
                Assert.EndsWith("currentActivity." + names[1] + "()", output.ToString().Trim());
            }
            Host.Do("click ADButton");
            Assert.EndsWith("currentActivity.showVideoStatic()", output.ToString().Trim());
            new SdkForAndroid().sendEvent("start");
            Assert.EndsWith("currentActivity.sendEvent(start)", output.ToString().Trim());
        }
        finally
        {
            Console.SetOut(console);
        }
    }

    [Fact]
    public void TheAdButtonShowsOnANewDayUnlessHidden()
    {
        // Today as one number, with year, month and day as its digits.
        int today = DateTime.Now.Year * 10000 + DateTime.Now.Month * 100 + DateTime.Now.Day;
        Assert.True(Shown("ADButton"));
        Host.Do("send TimeManager SetIsShowADButton 0");
        Assert.False(Shown("ADButton"));
        Assert.Equal(0, PlayerPrefs.GetInt("ISSHOWADBUTTON"));
        // A restart keeps the ad button hidden after a 0 was saved; an earlier saved date makes
        // the next start show it again and save today.
        Host.Start();
        Assert.False(Shown("ADButton"));
        PlayerPrefs.SetInt("DATETIMEDATA", today - 1);
        Host.Start();
        Assert.True(Shown("ADButton"));
        Assert.Equal(today, PlayerPrefs.GetInt("DATETIMEDATA"));
        // A 2 saved through SDK_Manager is expected to keep the button hidden even when a new day
        // starts.
        Host.Do("send SDK_Manager IsShowADButton 2");
        PlayerPrefs.SetInt("DATETIMEDATA", today - 1);
        Host.Start();
        Assert.False(Shown("ADButton"));
        Assert.Equal(2, PlayerPrefs.GetInt("ISSHOWADBUTTON"));
    }

    [Fact]
    public void CountsAreKeptAndNeverGoBelowZero()
    {
        player.IncreaseShieldNumber(2);
        player.IncreaseFrozenNumber(1);
        // A negative amount is expected to leave the saved shield count at 2.
        player.IncreaseShieldNumber(-1);
        Assert.Equal(2, PlayerPrefs.GetInt("SHIELDNUMBER"));
        player.ReduceShieldNumber();
        Assert.Equal(1, PlayerPrefs.GetInt("SHIELDNUMBER"));
        // Reducing by more than is held is expected to stop at 0 for both counts.
        player.ReduceShieldNumber(5);
        player.ReduceFrozenNumber(5);
        Assert.Equal(0, PlayerPrefs.GetInt("SHIELDNUMBER"));
        Assert.Equal(0, PlayerPrefs.GetInt("FROZENNUMBER"));
    }
}
