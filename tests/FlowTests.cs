using Xunit;

public class FlowTests : SceneTest
{
    [Fact]
    public void EnteringShowsLEGOIDAndContinueMovesToVideo()
    {
        // With no location given, the flow starts at LEGOID.
        Flow.Start();

        Assert.Equal("LEGOID", Flow.CurrentLocation);
        Assert.Same(Get<ScreenControllerLEGOID>("LEGOID"), Layout);
        Assert.True(Get<GUIEd_Object>("Buttons0").visible);

        Signal("LEGOID", "Continue");

        Assert.Equal("Video", Flow.CurrentLocation);
        Assert.Same(Get<ScreenControllerVideo>("Video"), Layout);
        Assert.Contains("Metric: LEGOID", Log);
        Assert.Contains("PlayFullScreenMovie: IntroVideo.mp4x", Log);
    }

    [Fact]
    public void UnknownLinkLogsAnErrorAndStays()
    {
        Flow.Start("CutScene");

        // An unknown link logs an error and leaves the flow where it was.
        Flow.FollowLink("Nowhere");

        Assert.Equal("CutScene", Flow.CurrentLocation);
        Assert.Contains("Error: Flow: location CutScene has no link Nowhere", Log);
    }
}
