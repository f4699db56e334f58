using LitJson;

/// <summary>
/// Told by the flow of each change of location; it may change the location it moves to.
/// </summary>
public interface ILocationHandler
{
    void ChangeLocation(string previous, ref string current, string linkName, JsonData linkData, JsonData currentLocationData);

    /// <summary>
    /// Handlers with a higher priority are told first.
    /// </summary>
    int locationChangePriority { get; }
}
