/*
 * Intro video screen. Activation starts the full-screen IntroVideo movie and logs an intro metric,
 * and the first update afterwards follows the "Continue" link. Deactivation stops the "Video:
 * Intro" timer metric.
 */
using LitJson;
using UnityEngine;

public class ScreenControllerVideo : ScreenBase
{
    public GUIEd_Video _video;
    
    private LayerControllerHeader _header = null;

    private bool _skip;
    
    protected override void OnScreenActivatedInherited(JsonData locationData, string link, JsonData linkData)
    {
        Handheld.PlayFullScreenMovie("IntroVideo.mp4x", Color.black, FullScreenMovieControlMode.CancelOnInput,FullScreenMovieScalingMode.AspectFit);
        _skip = true;
        Facades<TrackingFacade>.Instance.LogMetric("Intro", "Video", true);
    }

    protected override void OnScreenDeactivatedInherited()
    {
        Facades<TrackingFacade>.Instance.StopTimerMetric("Video: Intro");
    }

    protected override void OnInitialiseInherited()
    {        
    }

    protected override void OnUpdateInherited()
    {
        // _skip makes OnVideoFinished run once per activation, on the first update after it.
        if(_skip)
        {
            OnVideoFinished();
            _skip = false;
        }
    }

    protected override void OnFindGuiObjects()
    {
    }
    
    private void SetVideoMuteState()
    {
        // Mutes the video's audio source to match the music mute setting, when the player has one.
        if (_video._player._pAudio != null)
        {
            _video._player._pAudio.mute = SoundManager.IsMusicMuted();
        }
    }

    private void OnSignal_Continue(MonoBehaviour sender)
    {
    }

    private void OnVideoFinished()
    {
        FollowLink("Continue");
    }
}
