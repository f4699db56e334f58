/*
 * Test screen that registers as a location handler, so every flow location change is logged and
 * written into its Label object; the Next signal follows the FlowTestNext link.
 */
using LitJson;
using UnityEngine;

public class ScreenControllerFlowTest : ScreenBase, ILocationHandler
{
	private GUIEd_Object _label;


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
	
	void ILocationHandler.ChangeLocation( string previous, ref string current, string linkName, JsonData linkData, JsonData currentLocationData )
	{
		Debug.Log(">> " + current);
		_label.guiText = current;
	}
	
	int ILocationHandler.locationChangePriority { get { return 100; } }

	/// <summary>
	/// The label must be found before registering, since ChangeLocation writes to it on the next
	/// location change.
	/// </summary>
	void Start()
	{
		_label = _screenInspectorScript.GetGUIObject("Label");
		FlowFacade.AddLocationHandler( this );
	}
	
	private void OnSignal_Next( MonoBehaviour sender )
	{
		Utils.LogSignal("OnSignal_Next", sender);
		FollowLink("FlowTestNext");
	}
}
