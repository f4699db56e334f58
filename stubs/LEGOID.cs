// Stand-in for the LEGO ID client, whose sign-in service cannot be had here. Nothing is sent:
// every login fails, and a completed level is only logged. Compiled into Game, as it uses
// GameDefines.
using System;
using GameDefines;
using UnityEngine;

public class LEGOID
{
    public enum ELoginStatus
    {
        NOT_LOGGED_IN,
        LOGIN_FAILED
    }

    private static readonly LEGOID _instance = new LEGOID();
    private ELoginStatus _loginStatus = ELoginStatus.NOT_LOGGED_IN;

    public static LEGOID Instance { get { return _instance; } }

    public bool _pSetUp { get { return true; } }
    public bool _pAuthenticated { get { return false; } }
    public ELoginStatus _pLoginStatus { get { return _loginStatus; } }
    public string _pLogInName { get { return null; } }
    public bool _pShowLog { get; set; }

    /// <summary>No sign-in server: the login fails and the callback gets that status.</summary>
    public void Login(Action<ELoginStatus> callback)
    {
        _loginStatus = ELoginStatus.LOGIN_FAILED;
        Debug.Log("LEGO ID: no sign-in service here, the login fails");
        callback(_loginStatus);
    }

    public void CancelLogin()
    {
        Debug.Log("LEGO ID: login cancelled");
    }

    public void OnLevelComplete(string level, EMedal medal, ESide side)
    {
        Debug.Log("LEGO ID: level complete " + level + " " + medal + " " + side + " (not sent)");
    }
}
