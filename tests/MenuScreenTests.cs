using UnityEngine;
using Xunit;

public class MenuScreenTests : SceneTest
{
    [Fact]
    public void ExitShowsTheMessageAndQuitsOnReturnOrContinue()
    {
        Flow.Start("Exit");
        Assert.Equal(GameDefines.GlobalDefines._pExitAppMessage, Get<GUIEd_Object>("TextField").guiText);
        Assert.False(Application.quitRequested);

        PressKey(KeyCode.Return);
        Assert.True(Application.quitRequested);

        Application.quitRequested = false;
        Signal("ApplicationExit", "Continue");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void CreditsFadeInHoldFadeOutThenContinue()
    {
        ScreenControllerCredits credits = Get<ScreenControllerCredits>("Credits");
        credits.active = true;
        // fadeTime 0.5 is 15 frames: after 6, alpha is 6 / 15 = 0.4. The hold runs to frame 45 and
        // fading out ends at 60, so frame 56 is mid fade and frame 66 is at Exit.
        credits.fadeTime = 0.5f;
        credits.showTime = 1f;
        GUIEd_Object element = credits.fadingElements[0];
        // Without text only the image alpha is faded.
        element.textData = null;

        Flow.Start("Credits");
        Assert.Equal(0f, element.imageData.alphaInShader);
        Frames(6);
        Assert.Equal(0.4f, element.imageData.alphaInShader, 3);
        Frames(30);
        Assert.InRange(element.imageData.alphaInShader, 1f, 1.1f);
        Frames(20);
        Assert.Equal("Credits", Flow.CurrentLocation);
        Assert.InRange(element.imageData.alphaInShader, 0.1f, 0.9f);
        Frames(10);
        Assert.Equal("Exit", Flow.CurrentLocation);
    }

    [Fact]
    public void CreditsBranches()
    {
        ScreenControllerCredits credits = Get<ScreenControllerCredits>("Credits");
        GUIEd_Object element = credits.fadingElements[1];

        // Not active: shown opaque, and it stays.
        Flow.Start("Credits");
        Frames(200);
        Assert.Equal(1f, element.textData.alphaInShader);
        Assert.Equal("Credits", Flow.CurrentLocation);

        // A key during the hold ends early only after skipTime.
        credits.active = true;
        Flow.Start("Credits");
        // At frame 17 a key does not end the credits; at frame 77 it does.
        Frames(17);
        PressKey(KeyCode.Space);
        Assert.Equal("Credits", Flow.CurrentLocation);
        Frames(60);
        PressKey(KeyCode.Space);
        Assert.Equal("Exit", Flow.CurrentLocation);

        // Inverted, with no hold: fades 1 -> 0 and moves on; the partner version goes its own way.
        credits.invert = true;
        credits.showTime = 0f;
        // Restored in finally, as the config data is shared.
        JsonLoader.data("config")["partner_version"] = true;
        try
        {
            Flow.Start("Credits");
            Assert.Equal(0f, element.textData.alphaInShader);
            Frames(3);
            Assert.Equal(0.8f, element.textData.alphaInShader, 3);
            Frames(13);
            // The partner version goes to LevelSelect instead of Exit.
            Assert.Equal("LevelSelect", Flow.CurrentLocation);
        }
        finally
        {
            JsonLoader.data("config")["partner_version"] = false;
        }
    }

    [Fact]
    public void CutSceneSkipContinues()
    {
        Flow.Start("CutScene");
        // Skip continues to Tutorial.
        Signal("CutScene", "Skip");
        Assert.Equal("Tutorial", Flow.CurrentLocation);
    }

    [Fact]
    public void FlowTestLabelsEachLocationAndNextStepsThrough()
    {
        Flow.Start("FlowTest");
        GUIEd_Object label = Get<GUIEd_Object>("Label");
        Assert.Equal("FlowTest", label.guiText);

        // Next alternates between FlowTest and FlowTest2, and the label shows the location's name.
        Signal("FlowTest", "Next");
        Assert.Equal("FlowTest2", Flow.CurrentLocation);
        Assert.Equal("FlowTest2", label.guiText);

        Signal("FlowTest", "Next");
        Assert.Equal("FlowTest", Flow.CurrentLocation);
    }

    [Fact]
    public void VideoPlaysTheMovieThenContinuesAndStopsItsTimer()
    {
        Flow.Start("Video");
        Assert.Contains("PlayFullScreenMovie: IntroVideo.mp4x", Log);
        Assert.Equal("Video", Flow.CurrentLocation);

        Frames(1);
        // One frame after the movie starts, the flow moves on and the timer metric is logged.
        Assert.Equal("LevelSelect", Flow.CurrentLocation);
        Assert.Contains("Metric: Video: Intro took", Log);
        Assert.DoesNotContain("Warning", Log);

        // The timer was already stopped, so stopping it again only warns.
        Facades<TrackingFacade>.Instance.StopTimerMetric("Video: Intro");
        Assert.Contains("Warning: Metric: no timer Video: Intro", Log);
    }

    [Fact]
    public void LEGOIDLoginFailsAndContinuesOnlyFromLEGOID()
    {
        Flow.Start();
        Assert.True(Get<GUIEd_Object>("Buttons1").visible);
        Assert.False(Get<GUIEd_Object>("CloseDialogButtonIOS").visible);

        // Login fails here, yet the flow still goes on to Video.
        Signal("LEGOID", "Login");
        Assert.False(Get<GUIEd_Object>("Buttons1").visible);
        Assert.Contains("LEGO ID NOT logged in", Log);
        Assert.Contains("Metric: LEGOID LEGOID=LOGIN_FAILED", Log);
        Assert.Equal("Video", Flow.CurrentLocation);

        // A late login callback does not move the flow on from another screen.
        Signal("LEGOID", "Login");
        Assert.Equal("Video", Flow.CurrentLocation);
    }

    [Fact]
    public void LEGOIDSpaceCancelsAndCloseDialogShowsTheButtonsAgain()
    {
        Flow.Start();
        Get<GUIEd_Object>("Buttons0").visible = false;

        // CloseDialog on LEGOID shows the buttons again and stays.
        Signal("LEGOID", "CloseDialog");
        Assert.True(Get<GUIEd_Object>("Buttons0").visible);
        Assert.Contains("Signal OnSignal_CloseDialog", Log);
        Assert.Equal("LEGOID", Flow.CurrentLocation);

        PressKey(KeyCode.Space);
        Assert.Contains("LEGO ID: login cancelled", Log);
        Assert.Contains("Flow: LEGOID -> Video (Continue)", Log);

        // Sent while the flow is at Video, CloseDialog moves it on to LevelSelect.
        Signal("LEGOID", "CloseDialog");
        Assert.Equal("LevelSelect", Flow.CurrentLocation);
    }

    [Fact]
    public void LaunchLevelSetsTheLevelBeingPlayed()
    {
        PlayerPrefs.SetInt("playerData_ruin1_bestMedal", (int)GameDefines.EMedal.SILVER);
        PlayerPrefs.SetInt("playerData_ruin1_bestHolocrons", 7);
        Flow.Start("LevelSelect");

        // Launching sets the level being played, so the best medal and holocrons are read for
        // ruin1.
        Get<ScreenControllerLevelSelect>("LevelSelect").OnSignal_LaunchLevel("ruin1");

        Assert.Equal("CutScene", Flow.CurrentLocation);
        Assert.Equal(GameDefines.EMedal.SILVER, PlayerData.GetBestMedal());
        Assert.Equal(7, PlayerData.GetBestNumHolocronsCollected());
    }
}
