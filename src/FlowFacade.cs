using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// The flow of screens, read from the "flow" data: locations, each with links whose data names the
/// location they lead to.
/// </summary>
public class FlowFacade
{
    private readonly JsonData _flow = JsonLoader.data("flow");
    private readonly List<ILocationHandler> _handlers = new List<ILocationHandler>();
    private string _currentLocation;

    public string CurrentLocation
    {
        get { return _currentLocation; }
    }

    public static void AddLocationHandler(ILocationHandler handler)
    {
        List<ILocationHandler> handlers = Facades<FlowFacade>.Instance._handlers;
        handlers.Add(handler);
        handlers.Sort((a, b) => b.locationChangePriority.CompareTo(a.locationChangePriority));
    }

    /// <summary>
    /// Enters the flow at the given location, or at its start location when none is given.
    /// </summary>
    public void Start(string location = null)
    {
        ChangeLocation(location ?? (string)_flow["start"], null, null);
    }

    /// <summary>
    /// Follows a link of the current location; an unknown link logs an error and stays.
    /// </summary>
    public void FollowLink(string linkName)
    {
        JsonData linkData = _flow["locations"].TryGet(_currentLocation).TryGet("links").TryGet(linkName);
        if (linkData == null)
        {
            Debug.LogError("Flow: location " + _currentLocation + " has no link " + linkName);
            return;
        }
        ChangeLocation((string)linkData["location"], linkName, linkData);
    }

    void ChangeLocation(string location, string linkName, JsonData linkData)
    {
        string previous = _currentLocation;
        _currentLocation = location;
        foreach (ILocationHandler handler in _handlers.ToArray())
        {
            handler.ChangeLocation(previous, ref location, linkName, linkData, _flow["locations"].TryGet(location));
            _currentLocation = location;
        }
        Debug.Log("Flow: " + previous + " -> " + location + (linkName != null ? " (" + linkName + ")" : ""));
    }
}
