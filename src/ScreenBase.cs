using LitJson;
using UnityEngine;

/// <summary>
/// Base of the screen controllers. The layout facade activates a screen when the flow reaches a
/// location that shows it, and deactivates it when the flow moves on; the screen updates only while
/// active.
/// </summary>
public abstract class ScreenBase : MonoBehaviour
{
    public GUIEd_Object _fullScreenButton;
    public GUIEd_Object _fullScreenOffButton;

    protected ScreenInspector _screenInspectorScript;

    private bool _active;

    #region  Mono/level script interface

    void Awake()
    {
        _screenInspectorScript = new ScreenInspector(transform);
        OnFindGuiObjects();
        OnInitialiseInherited();
        Facades<GUILayoutFacade>.Instance.AddScreen(this);
    }

    void Update()
    {
        if (_active)
            OnUpdateInherited();
    }

    #endregion Mono/level script interface

    public void OnScreenActivated(JsonData locationData, string link, JsonData linkData)
    {
        _active = true;
        OnScreenActivatedInherited(locationData, link, linkData);
    }

    public void OnScreenDeactivated()
    {
        _active = false;
        OnScreenDeactivatedInherited();
    }

    protected abstract void OnScreenActivatedInherited(JsonData locationData, string link, JsonData linkData);

    protected abstract void OnScreenDeactivatedInherited();

    protected abstract void OnInitialiseInherited();

    protected abstract void OnUpdateInherited();

    protected abstract void OnFindGuiObjects();

    protected void FollowLink(string link)
    {
        Facades<FlowFacade>.Instance.FollowLink(link);
    }

    protected void SetTextOnObject(GUIEd_Object obj, string text)
    {
        obj.guiText = text;
    }

    protected void setVisibilityOnObject(GUIEd_Object obj, bool visible)
    {
        if (obj != null)
            obj.visible = visible;
    }
}
