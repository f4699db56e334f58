using UnityEngine;

/// <summary>
/// Finds a screen's GUI objects by name among its children.
/// </summary>
public class ScreenInspector
{
    private readonly Transform _screen;

    public ScreenInspector(Transform screen)
    {
        _screen = screen;
    }

    public GUIEd_Object GetGUIObject(string name)
    {
        Transform child = _screen.FindChild(name);
        return child != null ? child.GetComponent<GUIEd_Object>() : null;
    }
}
