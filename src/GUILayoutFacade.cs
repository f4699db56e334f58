using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Shows the screen of each location: the screen named by the location's "layout", else the one
/// of the location's own name. Screens make themselves known through AddScreen.
/// </summary>
public class GUILayoutFacade : ILocationHandler
{
    private readonly Dictionary<string, ScreenBase> _screens = new Dictionary<string, ScreenBase>();
    private ScreenBase _layout;

    public GUILayoutFacade()
    {
        FlowFacade.AddLocationHandler(this);
    }

    /// <summary>
    /// The screen now shown.
    /// </summary>
    public ScreenBase layout
    {
        get { return _layout; }
    }

    public void AddScreen(ScreenBase screen)
    {
        _screens[screen.name] = screen;
    }

    void ILocationHandler.ChangeLocation(string previous, ref string current, string linkName, JsonData linkData, JsonData currentLocationData)
    {
        JsonData layoutName = currentLocationData.TryGet("layout");
        string screenName = layoutName != null ? (string)layoutName : current;

        if (_layout != null)
            _layout.OnScreenDeactivated();

        if (!_screens.TryGetValue(screenName, out _layout))
        {
            Debug.LogError("GUILayout: no screen " + screenName + " for location " + current);
            return;
        }
        _layout.OnScreenActivated(currentLocationData, linkName, linkData);
    }

    int ILocationHandler.locationChangePriority
    {
        get { return 0; }
    }
}
