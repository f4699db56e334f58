using GameDefines;
using UnityEngine;
using Xunit;

public class InGameScreenTests : SceneTest
{
    [Fact]
    public void WhiteOutBlendGoesToItsShaderEvenWhenSetBeforeAwake()
    {
        GameObject icon = new GameObject("Icon");
        icon.AddComponent<GUIEd_Object>();

        // The callback sets the blend before Awake runs, so the setter has to find the GUI object
        // and shader itself.
        GUIEd_WhiteOut whiteOut = icon.AddComponent<GUIEd_WhiteOut>(w => w._pBlend = 0.4f);

        Assert.Equal("Custom/VertexColorUnlit Colerp", whiteOut._pGUIObject.shader);
        Assert.Equal(0.4f, whiteOut._pGUIObject.imageData.material.GetFloat("_Blend"));
    }

    [Fact]
    public void WiperWritesWipeAndSwappedColoursAndRefreshReappliesThem()
    {
        GUIEd_Wiper wiper = Get<GUIEd_Wiper>("BarHolocrons");
        wiper.Init();

        wiper._pWipe = 0.25f;
        wiper.SetColors(Color.black, Color.yellow);
        Material material = wiper._pGUIObject.imageData.material;
        // The first component is 1 minus the wipe: 1 - 0.25 = 0.75.
        Assert.Equal(new Vector4(0.75f, 1f, 1f, 0.8f), material.GetVector("_Wipe"));
        Assert.Equal(Color.black, material.GetColor("_ColorB"));
        // SetColors writes its first colour to _ColorB and its second to _ColorA.
        Assert.Equal(Color.yellow, material.GetColor("_ColorA"));

        // Overwriting the shader; Refresh must restore the wiper's shader and write the values to
        // the new material.
        wiper._pGUIObject.shader = "Another";
        wiper.Refresh();
        material = wiper._pGUIObject.imageData.material;
        Assert.Equal("Custom/VertexColorUnlit_WipeGradient", wiper._pGUIObject.shader);
        Assert.Equal(new Vector4(0.75f, 1f, 1f, 0.8f), material.GetVector("_Wipe"));
        Assert.Equal(Color.black, material.GetColor("_ColorB"));
    }

    [Fact]
    public void CountdownShowsThreeTwoOneThenPlays()
    {
        Flow.Start("Countdown");
        GUIEd_Object number = Get<GUIEd_Object>("Countdown");
        GUIEd_Object full = Get<GUIEd_Object>("CountdownFull");
        Assert.True(GameController._pInstance._pPaused);
        Assert.False(SFXTriggerManager.Instance._pSFXEnabled);
        Assert.Equal("3", number.guiText);

        Frames(1);
        // Each number starts at three times its size.
        Assert.Equal(3f, number.transform.localScale.x);
        // Each number shrinks back to its own size, then the next one shows.
        Frames(14);
        // 1 + 14 = 15 frames, half a second, for each number.
        Assert.Equal("2", number.guiText);
        Frames(15);
        Assert.Equal("1", number.guiText);

        // After "1", the full image grows and fades for 20 frames; 10 more reach Game, 60 frames
        // in all.
        Frames(20);
        Assert.True(full.transform.FindChild("image anchor").localScale.x > 1f);
        Assert.True(full.alphaInShader < 1f);
        Assert.Equal("Countdown", Flow.CurrentLocation);
        Frames(10);
        Assert.Equal("Game", Flow.CurrentLocation);
        Assert.False(GameController._pInstance._pPaused);
        Assert.True(SFXTriggerManager.Instance._pSFXEnabled);
    }

    [Fact]
    public void CountdownWithoutAGameDoesNothing()
    {
        // Without a game controller the countdown shows nothing and leaves sound effects enabled.
        ClearInstances(typeof(GameController));

        Flow.Start("Countdown");
        Frames(60);

        Assert.Equal("", Get<GUIEd_Object>("Countdown").guiText);
        Assert.True(SFXTriggerManager.Instance._pSFXEnabled);
        Assert.Equal("Countdown", Flow.CurrentLocation);
    }

    [Fact]
    public void TutorialPausesUntilPlayGameAndRestoresTheSavedSoundSetting()
    {
        // Saved as muted, so sound effects stay disabled even after the tutorial unpauses on
        // leaving.
        PlayerPrefs.SetInt("soundManager_muted", 1);
        Flow.Start("Tutorial");
        Assert.True(GameController._pInstance._pPaused);
        Assert.False(SFXTriggerManager.Instance._pSFXEnabled);
        Assert.True(Get<GUIEd_Object>("MedalLight").visible);
        Assert.False(Get<GUIEd_Object>("MedalDark").visible);
        Assert.True(Get<GUIEd_Object>("CharacterRunning").visible);
        Assert.True(Get<GUIEd_Object>("ControlsRunningMobile").visible);
        Assert.False(Get<GUIEd_Object>("ControlsRunningWeb").visible);
        // The running blaster shows frame 1; the saber shows frame 2.
        Assert.Equal("ControlRunningMobile1", Get<GUIEd_Object>("ControlsRunningMobile").imageData.frame);

        Flow.Start("CutScene");
        Assert.False(GameController._pInstance._pPaused);
        Assert.False(SFXTriggerManager.Instance._pSFXEnabled);

        Flow.Start("Tutorial");
        // Return and the Continue signal both move on to Countdown.
        PressKey(KeyCode.Return);
        Assert.Equal("Countdown", Flow.CurrentLocation);
        Flow.Start("Tutorial");
        Signal("Tutorial", "Continue");
        Assert.Equal("Countdown", Flow.CurrentLocation);
    }

    [Fact]
    public void TutorialShowsTheArtOfEachControllerTypeAndSide()
    {
        GlobalDefines._pSide = ESide.DARK;
        StartGame<FallingGameController>();
        Flow.Start("Tutorial");
        Assert.True(Get<GUIEd_Object>("MedalDark").visible);
        Assert.False(Get<GUIEd_Object>("MedalLight").visible);
        Assert.True(Get<GUIEd_Object>("CharacterFalling").visible);
        Assert.True(Get<GUIEd_Object>("ControlsFallingMobile").visible);
        Assert.False(Get<GUIEd_Object>("CharacterRunning").visible);
        Assert.False(Get<GUIEd_Object>("ControlsRunningMobile").visible);

        StartGame<FlyingGameController>();
        Flow.Start("Tutorial");
        Assert.True(Get<GUIEd_Object>("CharacterFlying").visible);
        Assert.True(Get<GUIEd_Object>("ControlsFlyingMobile").visible);
        Assert.False(Get<GUIEd_Object>("CharacterFalling").visible);

        StartGame<RunningGameController>()._player._weaponType = EWeapon.SABER;
        Flow.Start("Tutorial");
        GUIEd_Object controls = Get<GUIEd_Object>("ControlsRunningMobile");
        Assert.Equal("ControlRunningMobile2", controls.imageData.frame);

        // A frame missing from the atlas is logged and the object keeps what it showed.
        Get<ScreenControllerTutorial>("Tutorial")._textureAtlas = new TexturePack();
        Flow.Start("Tutorial");
        Assert.Contains("WEAPON NOT SET! : ControlRunningMobile2", Log);
        Assert.Equal("ControlRunningMobile2", controls.imageData.frame);
    }

    [Fact]
    public void HudShowsTheControlsAndTouchAreasOfEachControllerType()
    {
        // Screen areas are fractions of a 1024 x 768 screen.
        Get<GUIEd_Object>("AttackButton")._screenArea = new Rect(0.5f, 0.25f, 0.1f, 0.2f);
        Get<GUIEd_Object>("DPadButton")._screenArea = new Rect(0f, 0.5f, 0.25f, 0.5f);
        Get<GUIEd_Object>("DPadRect")._screenArea = new Rect(0f, 0f, 0.5f, 1f);

        Flow.Start("Game");
        SimpleInput_Mobile input = (SimpleInput_Mobile)GameController._pInstance._pInput;
        Assert.True(Get<GUIEd_Object>("LeftButton").visible);
        Assert.True(Get<GUIEd_Object>("JumpButton").visible);
        Assert.False(Get<GUIEd_Object>("DPadButton").visible);
        Assert.False(Get<GUIEd_Object>("BoostButton").visible);
        Assert.Equal("REBEL_PILOT", Get<GUIEd_Object>("BarCharacter").imageData.frame);
        Assert.Equal("Controls/BlasterHeavy", Get<GUIEd_Object>("AttackButtonOn").imageData.frame);
        Assert.Equal("Controls/BlasterHeavy_Over", Get<GUIEd_Object>("AttackButtonOff").imageData.frame);
        // Pixels with y flipped: x = 0.5 * 1024 = 512, w = 0.1 * 1024 = 102.4, h = 0.2 * 768 =
        // 153.6, y = 768 - 0.25 * 768 - 153.6 = 422.4. Compared as text to avoid float rounding.
        Assert.Equal(new Rect(512f, 422.4f, 102.4f, 153.6f).ToString(), input._controlRects[SimpleInputControl.Attack].ToString());
        Assert.Equal(new Rect(), input._controlRects[SimpleInputControl.Boost]);
        // The running controller tracks no area, and boost has no rect.
        Assert.Equal(new Rect(), input._screenSpaceToTrackIn);

        input = (SimpleInput_Mobile)StartGame<FallingGameController>()._input;
        Flow.Start("Game");
        Assert.False(Get<GUIEd_Object>("AttackButton").visible);
        Assert.False(Get<GUIEd_Object>("LeftButton").visible);
        Assert.Equal(new Rect(), input._controlRects[SimpleInputControl.Attack]);
        // Falling tracks the DPadButton area: 0.25 * 1024 = 256 wide, 0.5 * 768 = 384 high, y =
        // 768 - 384 - 384 = 0.
        Assert.Equal(new Rect(0f, 0f, 256f, 384f), input._screenSpaceToTrackIn);

        input = (SimpleInput_Mobile)StartGame<FlyingGameController>()._input;
        Flow.Start("Game");
        Assert.True(Get<GUIEd_Object>("BoostButton").visible);
        Assert.False(Get<GUIEd_Object>("JumpButton").visible);
        // Flying tracks the DPadRect area: 0.5 * 1024 = 512 by 768.
        Assert.Equal(new Rect(0f, 0f, 512f, 768f), input._screenSpaceToTrackIn);
    }

    [Fact]
    public void HudHealthText()
    {
        Player player = GameController._pInstance._pPlayer;
        Flow.Start("Game");
        GUIEd_Object health = Get<GUIEd_Object>("Health");

        // Shown capped at the maximum: 150 shows "100".
        player._health = 150f;
        Frames(1);
        Assert.Equal("100", health.guiText);
        Assert.True(Get<GUIEd_Object>("HealthGood").visible);

        player._health = 25f;
        Frames(1);
        Assert.Equal("25", health.guiText);
        Assert.True(Get<GUIEd_Object>("HealthBad").visible);
        Assert.False(Get<GUIEd_Object>("HealthGood").visible);

        // Rounded up, so any health left shows at least "1"; 0 shows "0".
        player._health = 0.4f;
        Frames(1);
        Assert.Equal("1", health.guiText);

        player._health = 0f;
        Frames(1);
        Assert.Equal("0", health.guiText);
    }

    [Fact]
    public void HudRageBar()
    {
        GameController game = GameController._pInstance;
        GUIEd_Wiper bar = Get<GUIEd_Wiper>("BarRage");
        Flow.Start("Game");

        // A remaining rage time of 5 fills half the bar at full alpha.
        game._rageTimeRemaining = 5f;
        Frames(1);
        Assert.Equal(0.5f, bar._pWipe);
        Assert.Equal(1f, bar._pGUIObject.alphaInShader);

        game._rageTimeRemaining = 0f;
        // Rage counts out of 100: 95 gives 0.95, and at that level the bar flashes, dipping its
        // alpha.
        game._rage = 95f;
        Frames(1);
        Assert.Equal(0.95f, bar._pWipe);
        Assert.Equal(0.8f, bar._pGUIObject.alphaInShader, 3);

        GUIEd_WhiteOut icon = Get<GUIEd_WhiteOut>("IconRage");
        Assert.Equal(1f, icon._pBlend);

        // The flash stops when the rage drops, and the icon's pulse goes on.
        game._rage = 50f;
        Frames(1);
        Assert.Equal(0.5f, bar._pWipe);
        Assert.Equal(1f, bar._pGUIObject.alphaInShader);
        Assert.Equal(3f, icon._pGUIObject.transform.FindChild("image anchor").localScale.x);
        Assert.Equal(0.75f, icon._pBlend);

        // Refilled to the flash level, below its earlier peak, it flashes and pulses again.
        Frames(10);
        game._rage = 90f;
        Frames(1);
        Assert.Equal(0.8f, bar._pGUIObject.alphaInShader, 3);
        Assert.Equal(1f, icon._pBlend);
    }

    [Fact]
    public void HudHolocronBar()
    {
        GameController game = GameController._pInstance;
        GUIEd_Wiper bar = Get<GUIEd_Wiper>("BarHolocrons");
        Flow.Start("Game");

        // 10 holocrons fill half the bar, so 20 fill it; 17 gives 0.85 and a flash.
        game._player._numHolocronsCollected = 10;
        Frames(1);
        Assert.Equal(0.5f, bar._pWipe);
        Assert.Equal(1f, bar._pGUIObject.alphaInShader);
        Assert.Equal(1f, Get<GUIEd_WhiteOut>("IconHolocron")._pBlend);

        game._player._numHolocronsCollected = 17;
        Frames(1);
        Assert.Equal(0.85f, bar._pWipe);
        Assert.True(bar._pGUIObject.alphaInShader < 1f);

        // With a best GOLD medal the bar measures against the best count, capped at full.
        PlayerData._pCurrentLevel = "ruin1";
        PlayerPrefs.SetInt("playerData_ruin1_bestMedal", (int)EMedal.GOLD);
        PlayerPrefs.SetInt("playerData_ruin1_bestHolocrons", 34);
        Frames(1);
        // 17 of a best of 34 gives 0.5; 40 is capped at 1.
        Assert.Equal(0.5f, bar._pWipe);
        game._player._numHolocronsCollected = 40;
        Frames(1);
        Assert.Equal(1f, bar._pWipe);
    }

    [Fact]
    public void HudBoostRadialAndSignals()
    {
        FlyingGameController game = StartGame<FlyingGameController>();
        Flow.Start("Game");
        GUIEd_RadialImage up = Get<GUIEd_RadialImage>("BoostUp");
        GUIEd_RadialImage down = Get<GUIEd_RadialImage>("BoostDown");

        game._boostPressed = true;
        // Boost maps to degrees: 0.5 gives 180 and 0.25 gives 90. Pressed shows BoostDown,
        // released shows BoostUp.
        game._boostValue = 0.5f;
        Frames(1);
        Assert.True(down._pGUIObject.visible);
        Assert.False(up._pGUIObject.visible);
        Assert.Equal(180f, down._pGUIObject.imageData.material.GetFloat("_Angle"));

        game._boostPressed = false;
        game._boostValue = 0.25f;
        Frames(1);
        Assert.True(up._pGUIObject.visible);
        Assert.Equal(90f, up._pAngle);

        // Pause goes to Tutorial; Results and ReturnToMainMenu both go to LevelSelect.
        Signal("HUD", "Pause");
        Assert.Equal("Tutorial", Flow.CurrentLocation);
        Flow.Start("Game");
        Signal("HUD", "Results");
        Assert.Equal("LevelSelect", Flow.CurrentLocation);
        Flow.Start("Game");
        Signal("HUD", "ReturnToMainMenu");
        Assert.Equal("LevelSelect", Flow.CurrentLocation);
    }
}
