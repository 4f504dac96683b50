/*
 * Builds in code the scene that Host.Start plays. It creates the player, the camera following it,
 * the managers, the canvas with its menu, game and game-over panels, the skin shop with nine
 * items, and a map prefab of two 26-long pieces. Make creates, parents, places and activates each
 * object; Button adds a Button with listeners; Sound adds an AudioSource with a generated clip.
 * Objects that the game shows later are created inactive. Build ends by filling the static panels
 * list that Host.Status filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The scene that Unity would load, built in code, each public field wired as its name says
public static class Scene
{
    /// <summary>
    /// Replaced on every Build, so it only holds the latest scene's objects; its order is the order
    /// of the status line.
    /// </summary>
    public static List<GameObject> panels;//what the status line shows when it is shown

    public static void Build()
    {
        // player and what follows it
        GameObject player = Make("Player", null, new Vector3(0, -0.27f, 0));
        // Host.Status and the tests find the player through this tag.
        player.tag = "Player";
        player.transform.localEulerAngles = new Vector3(0, 0, 90);
        player.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        player.AddComponent<Rigidbody>().useGravity = false;
        player.AddComponent<MeshRenderer>();
        player.AddComponent<Collider>();
        // The order of these sources matters: the tests read index 1 of the player's AudioSources
        // as the "diamond" sound.
        Sound(player, "hit", 0.5f);
        Sound(player, "diamond", 0.3f);
        PlayerContrller playerContrller = player.AddComponent<PlayerContrller>();
        // Nine skins, skin0 to skin8, match the nine shop items Skin0 to Skin8 by index; the tests
        // expect material names in the form "skinN" and "flickerN".
        playerContrller.skinList = Enumerable.Range(0, 9).Select(i => new Material { name = "skin" + i }).ToArray();
        player.GetComponent<MeshRenderer>().material = playerContrller.skinList[0];
        playerContrller.flickerSkinList = Enumerable.Range(0, 9).Select(i => new Material { name = "flicker" + i }).ToArray();
        // Shield, FrozenEffect and HitParticle start inactive, so GameObject.Find and Host.Shown
        // only see them once the game activates them.
        playerContrller.ShieldObject = Make("Shield", null, default, false);
        playerContrller.ShieldObject.AddComponent<ShieldSkillContrller>();
        playerContrller.FrozenSpecialeffects = Make("FrozenEffect", null, default, false);
        playerContrller.hitParticleSystem = Make("HitParticle", null, default, false);
        Sound(playerContrller.hitParticleSystem, "explosion", 1f);
        playerContrller.hitParticleSystem.AddComponent<ExplosionFireballWhiteContrller>();

        // The tests expect the camera to stay 3 behind the player in z, as this starting -3 puts
        // it.
        GameObject camera = Make("Main Camera", null, new Vector3(0, 1.5f, -3));
        camera.tag = "MainCamera";
        camera.AddComponent<CameraContrller>();

        GameStatusManager gameStatusManager = Make("GameStatusManager", null).AddComponent<GameStatusManager>();
        // One map only, so the background list built below holds one sprite.
        gameStatusManager.mapList = new[] { Map() };
        gameStatusManager.speedParticle = Make("SpeedParticle", camera.transform, default, false).AddComponent<ParticleSystem>();
        Make("DataManager", null).AddComponent<DataManager>();

        // UI
        Transform canvas = Make("Canvas", null).transform;
        GameObject uiObject = Make("UIManager", null);
        // Two clipless AudioSources; the tests read the second as the music, while Status counts
        // either.
        Sound(uiObject, null, 0);
        Sound(uiObject, null, 0);
        UIManager ui = uiObject.AddComponent<UIManager>();
        ui.MenuUI = Make("MenuUI", canvas);
        ui.GameUI = Make("GameUI", canvas);
        ui.GameOverUI = Make("GameOverUI", canvas);
        ui.BackGroundImage = Make("BackGround", canvas).AddComponent<Image>();
        ui.GameOverUIBG = Make("GameOverBG", ui.GameOverUI.transform).AddComponent<Image>();
        // One sprite per map, named "bg" plus the map's name, so "bgMap" here.
        ui.BGList = gameStatusManager.mapList.Select(m => new Sprite { name = "bg" + m.name }).ToArray();

        Transform menu = ui.MenuUI.transform;
        // Three listeners, added in this order: the game starts, then the background is set, then
        // the game UI.
        Button("StartButton", menu, gameStatusManager.StartGame, ui.SetBG, ui.SetGameUI);
        Button("MusicOffButton", menu, () => ui.SetIsOpenBGM(0));
        Button("MusicOnButton", menu, () => ui.SetIsOpenBGM(1));
        SDK_Manager sdk = Make("SDK_Manager", null).AddComponent<SDK_Manager>();
        sdk.ADButton = Button("ADButton", menu, sdk.ShowVideoStatic);
        Make("TimeManager", null).AddComponent<TimeManager>();

        Transform game = ui.GameUI.transform;
        playerContrller.theSlider = Make("HpSlider", game).AddComponent<Slider>();
        Button("ShieldButton", game, playerContrller.UseShieldSkill);
        Button("FrozenButton", game, playerContrller.UseFrozenSkill);
        // HomeButton lives under GameOverUI, so it can only be clicked while that panel is shown.
        Button("HomeButton", ui.GameOverUI.transform, ui.SetMenuUI);

        // the two panels
        MenuUIManager menuUIManager = Make("MenuUIManager", null).AddComponent<MenuUIManager>();
        // Both panels start inactive under the menu and are shown by MenuUIManager.
        menuUIManager.UnlessDiamondPanel = Make("UnlessDiamondPanel", menu, default, false);
        UnlessPanelManager diamondPanel = menuUIManager.UnlessDiamondPanel.AddComponent<UnlessPanelManager>();
        Button("DiamondPanelCloseButton", diamondPanel.transform, diamondPanel.OnCloseButtonClick);
        Button("DiamondPanelStartButton", diamondPanel.transform, diamondPanel.OnStartButtonClick);
        menuUIManager.UnlessSpeedUpNumberPanel = Make("UnlessSpeedUpPanel", menu, default, false);
        SpeedUpExChangeDiamondBG speedUpPanel = menuUIManager.UnlessSpeedUpNumberPanel.AddComponent<SpeedUpExChangeDiamondBG>();
        speedUpPanel.SpeedUpNumberText = Make("SpeedUpNumberText", speedUpPanel.transform).AddComponent<Text>();
        Button("SpeedUpPanelCloseButton", speedUpPanel.transform, speedUpPanel.OnCloseButtonClick);
        Button("SpeedUpPanelStartButton", speedUpPanel.transform, speedUpPanel.OnStartButtonClick);

        // the skin shop
        GameObject shop = Make("SkinShop", menu, default, false);
        Button("ShopButton", menu, () => ui.EnableUI(shop));
        Sound(shop, "voice", 2f);
        SkinUIManager skinUIManager = shop.AddComponent<SkinUIManager>();
        skinUIManager.SkinBG = Make("SkinBG", shop.transform).AddComponent<CanvasGroup>();
        skinUIManager.UnlockNumberText = Make("UnlockNumberText", shop.transform).AddComponent<Text>();
        ui.InShopBG = Make("InShopBG", shop.transform).AddComponent<Image>();
        Button("ShopCloseButton", shop.transform, skinUIManager.OnCloseButtonClick);
        // The prompt is active but under the inactive shop; Host.Shown also hides it when its
        // CanvasGroup's alpha is 0.
        Transform promptPanel = Make("UnlockSkinPrompt", shop.transform).transform;
        GameObject promptObject = promptPanel.gameObject;
        skinUIManager.UnlockSkinPrompt = promptObject.AddComponent<CanvasGroup>();
        UnlockSkinPrompt prompt = promptObject.AddComponent<UnlockSkinPrompt>();
        prompt.useImage = new Sprite { name = "use" };
        prompt.unlockImage = new Sprite { name = "unlock" };
        // This object carries both the Button and the Image that the prompt swaps between the use
        // and unlock sprites.
        GameObject useOrUnlock = Button("UseOrUnlockButton", promptPanel, prompt.OnUseOrUnlockButtonClick);
        prompt.UnlockOrUseButton = useOrUnlock.AddComponent<Image>();
        Button("PromptCloseButton", promptPanel, prompt.OnCloseButtonClick);
        prompt.skinImage = Make("SkinImage", promptPanel).AddComponent<Image>();
        prompt.skillImage = Make("SkillImage", promptPanel).AddComponent<Image>();
        prompt.NoCoditionImage = Make("NoConditionImage", promptPanel);
        prompt.UnlockConditionPanel = Make("UnlockConditionPanel", promptPanel);
        prompt.conditionImage = Make("ConditionImage", prompt.UnlockConditionPanel.transform).AddComponent<Image>();
        prompt.conditionNumber = Make("ConditionNumber", prompt.UnlockConditionPanel.transform).AddComponent<Text>();
        // Item ids 0 to 8 index skinList, which has the same length of nine.
        for (int id = 0; id < 9; id++)
        {
            // No listeners are added here; the Button gives Host.Click something to press.
            GameObject itemObject = Button("Skin" + id, skinUIManager.SkinBG.transform);
            SkinItem item = itemObject.AddComponent<SkinItem>();
            item.ID = id;
            item.unlockSkinPrompt = prompt;
            item.theToggle = itemObject.AddComponent<Toggle>();
            item.SkinShowImage = itemObject.AddComponent<Image>();
            item.skinShowImage = new Sprite { name = "skin" + id };
            // 0 free; odd ones for diamonds, even ones for speed-ups; 3 to 8 with a skill
            item.skinConditionType = id == 0 ? SkinItem.SkinConditionType.NO
                : id % 2 == 1 ? SkinItem.SkinConditionType.DIAMOND : SkinItem.SkinConditionType.SPEEDUP;
            // The cost equals the id: in the shop test, 4 diamonds minus Skin3's 3 leaves 1, and
            // Skin5's 5 is too many for the 1 left.
            item.condition = id;
            // The condition sprite is named after the enum value, such as "DIAMOND" or "SPEEDUP".
            item.conditionImage = new Sprite { name = item.skinConditionType.ToString() };
            // The shop test expects putting on skin3 to give one shield and going back to skin0 to
            // take it away.
            item.hasSkill = id >= 3;
            item.skill = new Sprite { name = item.hasSkill ? "skill" + id : "noskill" };
        }

        GameObject propmt = Make("PropmtSlider", canvas);
        propmt.AddComponent<Slider>();
        // A 1.5-second "prompt" clip; the tests expect the music to resume once it has run out.
        Sound(propmt, "prompt", 1.5f);
        propmt.AddComponent<PropmtSlider>();

        // Fourteen entries; inactive ones stay listed, and Host.Status drops those not shown at
        // the time.
        panels = new List<GameObject> { ui.MenuUI, ui.GameUI, ui.GameOverUI, shop, promptObject, menuUIManager.UnlessDiamondPanel,
            menuUIManager.UnlessSpeedUpNumberPanel, sdk.ADButton, playerContrller.ShieldObject, playerContrller.FrozenSpecialeffects,
            playerContrller.hitParticleSystem, skinUIManager.UnlockNumberText.gameObject, prompt.conditionNumber.gameObject,
            speedUpPanel.SpeedUpNumberText.gameObject };
    }

    // the map prefab: a first piece with a diamond and bricks, then one with obstacles, each 26 long
    static GameObject Map()
    {
        // mapList templates are two parentless pieces at z 0. The map's own children are a brick
        // piece at 0 and an obstacle piece at 26, so the map covers z 0 to 52. The templates and
        // the map itself are handed to PlayerLoop.KeepOutOfPlay.
        GameObject map = Make("Map", null);
        GameMapContrller contrller = map.AddComponent<GameMapContrller>();
        contrller.mapPieceList = new[] { BrickPiece(null, 0), ObstaclePiece(null, 0) };
        foreach (GameObject piece in contrller.mapPieceList)
        {
            PlayerLoop.KeepOutOfPlay(piece);
        }
        BrickPiece(map.transform, 0);
        // 26 is the floor length set in Piece, so the second piece starts where the first ends.
        ObstaclePiece(map.transform, 26);
        PlayerLoop.KeepOutOfPlay(map);
        return map;
    }

    /// <summary>
    /// Piece-local z: diamond 6, speed-up brick 10, checkpoint 14, jump brick 20, pier 21.5; the
    /// tests run past these values to trigger each one.
    /// </summary>
    static GameObject BrickPiece(Transform map, float z)
    {
        Transform piece = Piece("BrickPiece", map, z);
        Make("Diamond", piece, new Vector3(0, -0.27f, 6)).AddComponent<DiamondContrller>();
        Make("SpeedUpBrick", piece, new Vector3(0, -0.5f, 10)).AddComponent<SpeedUpBrickContrller>();
        GameObject checkPoint = Make("CheckPoint", piece, new Vector3(0, -0.6f, 14));
        checkPoint.tag = "CheckPoint";
        checkPoint.AddComponent<FloorContrller>();
        Make("JumpBrick", piece, new Vector3(0, -0.5f, 20)).AddComponent<JumpBrickContrller>();
        // Three wide like the floor, so the pier spans the whole lane; the tests expect only the
        // jump from z 20 to clear it without losing hp.
        Obstacle("PierStack", piece, new Vector3(0, 0, 21.5f), new Vector3(3, 1, 0.3f));
        return piece.gameObject;
    }

    /// <summary>
    /// Placed at 26 in the map, its obstacles sit at world z 28 (EmptyStack), 32 (Stack), 44
    /// (RotateStack) and 48 (MoveStack); the tests expect hits just before 32 and 44.
    /// </summary>
    static GameObject ObstaclePiece(Transform map, float z)
    {
        Transform piece = Piece("ObstaclePiece", map, z);
        // The EmptyStack is one unit wide at x -1; the test drags onto it to drop the player.
        GameObject empty = Obstacle("EmptyStack", piece, new Vector3(-1, -0.5f, 2), new Vector3(1, 0.2f, 1));
        empty.AddComponent<EmptyStackContrller>();
        Obstacle("Stack", piece, new Vector3(0, 0, 6), new Vector3(3, 1, 0.3f));
        GameObject rotate = Make("RotateStack", piece, new Vector3(0, -0.27f, 18));
        rotate.AddComponent<RotateStack>();
        // The tagged bar is a child of Axis, which is a child of the object carrying RotateStack,
        // so turning Axis turns the bar.
        Obstacle("RotateStack", Make("Axis", rotate.transform).transform, Vector3.zero, new Vector3(3, 0.3f, 0.3f));
        GameObject moving = Obstacle("Stack", piece, new Vector3(4, 0, 22), new Vector3(1, 1, 0.3f));
        // Renamed so GameObject.Find can tell it apart, while its tag stays "Stack".
        moving.name = "MoveStack";
        MoveStackContrller move = moving.AddComponent<MoveStackContrller>();
        move.stackType = MoveStackContrller.StackType.LeftAndRight;
        move.moveDiretion = 1;
        // Starts at x 4 and heads for x 1. With a show distance of 12 from world z 48, the test
        // expects it hidden until the player passes 36.5.
        move.thePositionItWillMoveTo = 1;
        move.howFarAwayFromPlayerThisShow = 12;
        move.isRotate = true;
        return piece.gameObject;
    }

    static Transform Piece(string name, Transform map, float z)
    {
        Transform piece = Make(name, map, new Vector3(0, 0, z)).transform;
        GameObject floor = Make("Floor", piece, new Vector3(0, -0.6f, 13));
        // Centred at local z 13 with length 26, so it covers the piece from 0 to 26; its width of
        // 3 spans x -1.5 to 1.5, beyond which a drag ends the game.
        floor.transform.localScale = new Vector3(3, 0.2f, 26);
        floor.AddComponent<FloorContrller>();
        return piece;
    }

    /// <summary>
    /// The name doubles as the tag, so only names that are valid tags work here.
    /// </summary>
    static GameObject Obstacle(string tag, Transform parent, Vector3 position, Vector3 scale)
    {
        GameObject obstacle = Make(tag, parent, position);
        obstacle.tag = tag;
        obstacle.transform.localScale = scale;
        obstacle.AddComponent<MeshRenderer>();
        obstacle.AddComponent<Collider>();
        return obstacle;
    }

    static GameObject Make(string name, Transform parent, Vector3 localPosition = default, bool active = true)
    {
        GameObject obj = new GameObject(name);
        // The position is set after parenting, so it is relative to the parent; a null parent
        // leaves the object at the root.
        obj.transform.SetParent(parent);
        obj.transform.localPosition = localPosition;
        // Activation comes last, after parenting and placing; an active child of an inactive
        // parent is still inactive in the hierarchy.
        obj.SetActive(active);
        return obj;
    }

    static GameObject Button(string name, Transform parent, params Action[] onClick)
    {
        GameObject obj = Make(name, parent);
        Button button = obj.AddComponent<Button>();
        foreach (Action call in onClick)
        {
            // Listeners are added in the order given; called with only a name and parent, the
            // Button gets none.
            button.onClick.AddListener(call);
        }
        return obj;
    }

    static void Sound(GameObject obj, string clip, float seconds)
    {
        AudioSource source = obj.AddComponent<AudioSource>();
        if (clip != null)
        {
            // A mono clip at 44100 samples a second, seconds long: 0.5 seconds gives 22050
            // samples, with any fraction cut off by the cast.
            source.clip = AudioClip.Create(clip, (int)(seconds * 44100), 1, 44100, false);
        }
    }
}
