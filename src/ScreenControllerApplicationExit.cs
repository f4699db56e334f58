/*
 * Exit-prompt screen: on activation it copies the configured exit message into its text field, and
 * both the Return key and the Continue signal quit the application through Exit.
 */
using UnityEngine;
using LitJson;

public class ScreenControllerApplicationExit : ScreenBase
{
    public GUIEd_Object _textField;

    #region  Mono/level script interface

    protected override void OnScreenActivatedInherited(JsonData locationData, string link, JsonData linkData)
    {
        // The text field is optional; without it the screen still quits on input.
        if (_textField != null)
        {
            _textField.guiText = GameDefines.GlobalDefines._pExitAppMessage;
        }
    }

    protected override void OnScreenDeactivatedInherited()
    {
    }

    protected override void OnInitialiseInherited()
    {
    }

    protected override void OnUpdateInherited()
    {
        if (Input.GetKeyDown("return"))
        {
            Exit();
        }
    }

    protected override void OnFindGuiObjects()
    {
    }

    #endregion Mono/level script interface

    #region  SIGNALS RECEIVED

    void OnSignal_Continue()
    {
        Exit();
    }

    #endregion SIGNALS RECEIVED

    #region  PRIVATE FUNCTIONS

    void Exit()
    {
        Application.Quit();
    }

    #endregion PRIVATE FUNCTIONS
}
