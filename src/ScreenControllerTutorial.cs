/*
 * Tutorial screen shown over a paused game. Activation pauses the current GameController, turns
 * off sound effects and shows only the medal for the player's side. It also shows the character
 * art and mobile control art that match the running controller type, and the web control art is
 * always hidden. Deactivation unpauses and restores sound effects from the mute setting. The
 * Return key, like the continue signal, follows the "PlayGame" link.
 */
using LitJson;
using UnityEngine;

public class ScreenControllerTutorial : ScreenBase
{
    public GUIEd_Object _medalLight;

    public GUIEd_Object _medalDark;
    public GUIEd_Object _characterFalling;

    public GUIEd_Object _characterFlying;

    public GUIEd_Object _characterRunning;

    public GUIEd_Object _controlsFallingMobile;

    public GUIEd_Object _controlsFallingWeb;

    public GUIEd_Object _controlsFlyingMobile;

    public GUIEd_Object _controlsFlyingWeb;

    public GUIEd_Object _controlsRunningMobile;

    public GUIEd_Object _controlsRunningWeb;

    public TexturePack _textureAtlas;


    protected override void OnScreenActivatedInherited(JsonData locationData, string link, JsonData linkData)
    {
        
        // Without a running game nothing is shown or paused, and deactivation likewise returns
        // early.
        if (GameController._pInstance == null)
        {
            return;
        }

        GameController._pInstance._pPaused = true;

        if (SFXTriggerManager.Instance)
        {
            SFXTriggerManager.Instance._pSFXEnabled = false;
        }


        setVisibilityOnObject(_medalLight, GameDefines.GlobalDefines._pSide == GameDefines.ESide.LIGHT);
        setVisibilityOnObject(_medalDark, GameDefines.GlobalDefines._pSide == GameDefines.ESide.DARK);

        setVisibilityOnObject(_characterFalling, GameController._pInstance is FallingGameController);
        setVisibilityOnObject(_characterFlying, GameController._pInstance is FlyingGameController);
        setVisibilityOnObject(_characterRunning, GameController._pInstance is RunningGameController);

        setVisibilityOnObject(_controlsFallingWeb, false);
        setVisibilityOnObject(_controlsFlyingWeb, false);
        setVisibilityOnObject(_controlsRunningWeb, false);

        setVisibilityOnObject(_controlsFallingMobile, GameController._pInstance is FallingGameController);
        setVisibilityOnObject(_controlsFlyingMobile, GameController._pInstance is FlyingGameController);
        setVisibilityOnObject(_controlsRunningMobile, GameController._pInstance is RunningGameController);

        // Has an effect only when the controller is a running game; in other modes the object's
        // texture is left unchanged.
        SetAttackIcon(_controlsRunningMobile, "Mobile");
            
        
    }

    protected override void OnScreenDeactivatedInherited()
    {

        if (GameController._pInstance == null)
        {
            return;
        }

        GameController._pInstance._pPaused = false;

        // Effects are re-enabled only when the sound manager reports not muted; if either manager
        // is absent, the flag is left as it is.
        if (SFXTriggerManager.Instance && SoundManager.Instance != null)
        {
            SFXTriggerManager.Instance._pSFXEnabled = !SoundManager.IsMuted();
        }
    }

    protected override void OnInitialiseInherited()
    {
        
    }

    protected override void OnUpdateInherited()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            FollowLink("PlayGame");
        }
    }

    protected override void OnFindGuiObjects()
    {
    }


    private void SetAttackIcon(GUIEd_Object obj, string platform)
    {
        if (GameController._pInstance is RunningGameController)
        {
            // The texture name is built from platform and weapon: a SABER gives
            // "ControlRunningMobile2", and any other weapon gives "ControlRunningMobile1".
            if (!TexturePackManager.SetTexturePackOnObject(obj, _textureAtlas, "ControlRunning" + platform +
                    (RunningGameController.Instance._player._weaponType == EWeapon.SABER ? "2" : "1")))
                {
                    // On failure the name is only logged, and the refresh below still runs.
                    PersonalLogs.MelnelioLog("WEAPON NOT SET! : ControlRunning" + platform +
                                        (RunningGameController.Instance._player._weaponType == EWeapon.SABER
                                            ? "2"
                                            : "1"));
                }

            obj.Refresh();
        }
    }

    private void OnSignal_Continue()
    {
        FollowLink("PlayGame");
    }
}
