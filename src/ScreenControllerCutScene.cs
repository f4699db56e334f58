/*
 * Cut-scene screen with no behaviour of its own; its only action is the Skip signal, which follows
 * the Continue link.
 */
using LitJson;
using UnityEngine;

public class ScreenControllerCutScene : ScreenBase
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
	
	private void OnSignal_Skip()
	{
        FollowLink("Continue");
	}
}
