using LitJson;
using UnityEngine;

/// <summary>
/// Level select screen: its level buttons launch the level chosen.
/// </summary>
public class ScreenControllerLevelSelect : ScreenBase
{
    protected override void OnScreenActivatedInherited(JsonData locationData, string link, JsonData linkData)
    {
    }

    protected override void OnScreenDeactivatedInherited()
    {
    }

    protected override void OnInitialiseInherited()
    {
    }

    protected override void OnUpdateInherited()
    {
    }

    protected override void OnFindGuiObjects()
    {
    }

    /// <summary>
    /// The level becomes the one being played before the flow moves on.
    /// </summary>
    public void OnSignal_LaunchLevel(string level)
    {
        PlayerData._pCurrentLevel = level;
        FollowLink("LaunchLevel");
    }
}
