/*
 * Login screen for the LEGOID singleton. Activation shows the buttons and, if the user is already
 * authenticated, runs the login path at once; login hides the buttons, calls LEGOID.Instance.Login
 * and, in its callback, logs the outcome and continues. Continuing by the space key or by signal
 * cancels any login in progress, and the signal path follows the Continue link only while the flow
 * is at LEGOID or LEGOIDLogin. Closing the dialog cancels the login and restores the buttons, and
 * deactivation reports the login status to tracking.
 */
using UnityEngine;
using LitJson;

public class ScreenControllerLEGOID : ScreenBase
{
    public GUIEd_Object[] _buttons;
    public GUIEd_Object _closeDialogButtonIOS;

    #region  Mono/level script interface

    protected override void OnScreenActivatedInherited(JsonData locationData, string link, JsonData linkData)
    {
        // An already authenticated user skips straight into the login flow, which hides the
        // buttons that InitScreen has just shown.
        InitScreen();
        if (LEGOID.Instance._pAuthenticated)
        {
            OnSignal_Login(this);
        }
    }

    private void InitScreen()
    {
        // Null entries in _buttons are skipped, and the iOS close button is hidden whatever the
        // array holds.
        if (_buttons != null && _buttons.Length > 0)
        {
            for (int i = 0; i < _buttons.Length; i++)
            {
                if (_buttons[i] == null)
                    continue;
                _buttons[i].visible = true;
            }
        }
        _closeDialogButtonIOS.visible = false;
    }

    protected override void OnScreenDeactivatedInherited()
    {
        Facades<TrackingFacade>.Instance.setMetricData("LEGOID", LEGOID.Instance._pLoginStatus.ToString());
        Facades<TrackingFacade>.Instance.LogCustomMetric("LEGOID");
    }

    protected override void OnInitialiseInherited()
    {
    }

    protected override void OnUpdateInherited()
    {
        if (Input.GetKeyDown("space"))
        {
            // Space leaves the screen without the location check that OnSignal_Continue makes.
            LEGOID.Instance._pShowLog = false;
            LEGOID.Instance.CancelLogin();
            FollowLink("Continue");
        }
    }

    /// <summary>
    /// Unity calls this on both gaining and losing focus, and the buttons are shown either way.
    /// </summary>
    void OnApplicationFocus(bool focusStatus)
    {
        if (_buttons != null && _buttons.Length > 0)
        {
            foreach (GUIEd_Object button in _buttons)
            {
                if (button != null)
                    button.visible = true;
            }
        }
    }

    protected override void OnFindGuiObjects()
    {
    }

    #endregion Mono/level script interface

    #region  SIGNALS RECEIVED

    void OnSignal_Continue(MonoBehaviour sender)
    {
        Utils.LogSignal("OnSignal_Continue", sender);

        LEGOID.Instance._pShowLog = false;
        LEGOID.Instance.CancelLogin();        
        // A login callback that fires once the flow is at another location cancels the login but
        // follows no link.
        if (Facades<FlowFacade>.Instance.CurrentLocation == "LEGOID" || Facades<FlowFacade>.Instance.CurrentLocation == "LEGOIDLogin")
        {
            FollowLink("Continue");
        }
    }

    void OnSignal_CloseDialog(MonoBehaviour sender)
    {
        Utils.LogSignal("OnSignal_CloseDialog", sender);

        LEGOID.Instance._pShowLog = false;
        LEGOID.Instance.CancelLogin();
        InitScreen();
    }

    void OnSignal_Login(MonoBehaviour sender)
    {
        Utils.LogSignal("OnSignal_Login", sender);

        // A missing setup is only logged; the buttons are still hidden and Login is still called.
        if (!LEGOID.Instance._pSetUp)
        {
            Debug.LogError("LEGO ID Facade is not set up");
        }

        if (_buttons != null && _buttons.Length > 0)
        {
            foreach (GUIEd_Object button in _buttons)
            {
                if (button != null)
                    button.visible = false;
            }
        }
        _closeDialogButtonIOS.visible = false;
        
        LEGOID.Instance.Login((status) => {
            Debug.Log("LEGOID status is " + LEGOID.Instance._pLoginStatus.ToString());
            if (LEGOID.Instance._pAuthenticated)
            {
                Debug.Log("LEGO ID Logged in as " + LEGOID.Instance._pLogInName);
            }
            else
            {
                Debug.Log("LEGO ID NOT logged in");
            }
            // When the page URL contains the given host text, a fixed gold level completion is
            // also reported before continuing.
            if (Application.absoluteURL.Contains("staging.example"))
            {
                LEGOID.Instance.OnLevelComplete("ruin1l", GameDefines.EMedal.GOLD, GameDefines.ESide.LIGHT);
            }
            OnSignal_Continue(this);
        });
    }

    #endregion SIGNALS RECEIVED
}
