/*
 * In-game HUD. Activation chooses which touch controls are visible for the current game controller
 * type (falling, running or flying), loads the character and weapon icons from texture packs,
 * resets the rage and holocron bars and passes the screen rectangles of the visible buttons to the
 * mobile input. Every update, while a player exists, it refreshes the health number and indicator
 * and the rage and holocron bars, and it updates the boost dial whenever a flying game exists.
 * _previousRage and _previousHolocron remember the last values seen, so a rise starts a short
 * enlarge-and-shrink pulse on the matching icon.
 */
using UnityEngine;
using LitJson;

public class ScreenControllerHUD : ScreenBase
{
    /// <summary>
    /// Amount the bar alpha moves per FlashBar call; a full flash from 1 down to 0 and back takes
    /// about 10 calls.
    /// </summary>
    public const float _cBarFade = 0.2f;
    public const float _cBarMin = 0.15f;
    public const float _cBarMax = 1f;

    public GUIEd_Object _fullscreen;
    public GUIEd_Object _health;
    public GUIEd_Object _healthGood;
    public GUIEd_Object _healthBad;

    public GUIEd_WhiteOut _iconHolocron;
    private Vector3 _iconHolocronScale;
    private Transform _iconHolocronTransform;

    public GUIEd_WhiteOut _iconRage;
    private Vector3 _iconRageScale;
    private Transform _iconRageTransform;

    public GUIEd_Object _barCharacter;
    public GUIEd_Wiper _barRage;
    public GUIEd_Wiper _barHolocrons;

    public GUIEd_Object _leftButton;
    public GUIEd_Object _rightButton;
    public GUIEd_Object _DPadButton;
    public GUIEd_Object _DPadRect;
    public GUIEd_Object _attackButton;
    public GUIEd_Object _attackButtonOn;
    public GUIEd_Object _attackButtonOff;
    public GUIEd_Object _jumpButton;
    public GUIEd_Object _boostButton;
    public GUIEd_RadialImage _boostUp;
    public GUIEd_RadialImage _boostDown;

    public int _previousHolocron = 0;
    public float _previousRage = 0;
    /// <summary>
    /// Direction of the flash, +1 or -1; one value is shared by every bar passed to FlashBar.
    /// </summary>
    private int _barAlpha = 1;
    private int _flashMax = 3;
    private int _flashCounterHolocron = 0;
    private int _flashCounterRage = 0;

    private float _scaleMax = 3f;
    private float _scaleToHolocron;
    private float _scaleToRage;
    private float _scaleShrink = 0.25f;
    private float _scaleBlend = 0.25f;
    private bool _scaleBigHolocron;
    private bool _scaleBigRage;

    public TexturePack _textureCharacter;
    public TexturePack _textureWeapons;

    private SimpleInput_Mobile _mobileControls;

    /// <summary>
    /// Zero-size rectangle handed to the mobile input for controls that are hidden.
    /// </summary>
    private Rect _nullRect = new Rect(0, 0, 0, 0);

    #region  Mono/level script interface

    protected override void OnScreenActivatedInherited(JsonData locationData, string link, JsonData linkData)
    {
        _previousHolocron = 0;
        _previousRage = 0;
        // The pulse scales the icon's image anchor child rather than the icon object itself.
        _iconHolocronTransform = _iconHolocron._pGUIObject.transform.FindChild("image anchor");
        _iconRageTransform = _iconRage._pGUIObject.transform.FindChild("image anchor");

        SetFullscreenState();
        SetCharacterIcon();
        SetAttackIcon();
        if (GameController._pInstance && GameController._pInstance._pPlayer)
        {
            // Clears the health text; SetHealthData fills it on the next update.
            _health.guiText = string.Empty;
        }

        //hide all & show relevant ones below
        setVisibilityOnObject(_leftButton, false);
        setVisibilityOnObject(_rightButton, false);

        // For any other controller type, the D-pad, attack, jump and boost buttons keep their
        // current visibility.
        if (GameController._pInstance is FallingGameController)
        {
            setVisibilityOnObject(_DPadButton, true);
            setVisibilityOnObject(_attackButton, false);
            setVisibilityOnObject(_jumpButton, false);
            setVisibilityOnObject(_boostButton, false);
        }
        else if (GameController._pInstance is RunningGameController)
        {
            setVisibilityOnObject(_leftButton, true);
            setVisibilityOnObject(_rightButton, true);
            setVisibilityOnObject(_DPadButton, false);
            setVisibilityOnObject(_attackButton, true);
            setVisibilityOnObject(_jumpButton, true);
            setVisibilityOnObject(_boostButton, false);
        }
        else if (GameController._pInstance is FlyingGameController)
        {
            setVisibilityOnObject(_DPadButton, true);
            setVisibilityOnObject(_attackButton, true);
            setVisibilityOnObject(_jumpButton, false);
            setVisibilityOnObject(_boostButton, true);
        }

        // Stays null unless the input is SimpleInput_Mobile, in which case
        // SetMobileButtonControlRects does nothing.
        _mobileControls = GameController._pInstance._pInput as SimpleInput_Mobile;

        _barRage.Init();
        _barHolocrons.Init();

        ResetFlashBar(_barRage);
        ResetFlashBar(_barHolocrons);

        // Runs last because the rectangles depend on the visibility flags set above.
        SetMobileButtonControlRects();
    }

    protected override void OnScreenDeactivatedInherited()
    {
    }

    protected override void OnInitialiseInherited()
    {
    }

    protected override void OnUpdateInherited()
    {
        if (GameController._pInstance && GameController._pInstance._pPlayer)
        {
            SetHealthData();
            SetRageData();
            SetHolocronData();
        }
        SetBoostData();
    }

    /// <summary>
    /// Mirrors a rectangle vertically so that its y counts from the opposite screen edge; on a
    /// 1080-pixel-high screen, a rectangle at y 100 with height 200 moves to y 780.
    /// </summary>
    private Rect TrillianRectToScreenRect(Rect trillianRect)
    {
        trillianRect.y = Screen.height - trillianRect.y - trillianRect.height;
        return trillianRect;
    }

    protected override void OnFindGuiObjects()
    {
    }

    #endregion Mono/level script interface

    #region  PRIVATE FUNCTIONS

    void SetCharacterIcon()
    {
        // The texture is looked up by the player actor's name; a failed lookup is only logged, and
        // the aspect lock and refresh still run.
        if (!TexturePackManager.SetTexturePackOnObject(_barCharacter, _textureCharacter, GameController._pInstance._pPlayerActor.ToString()))
            PersonalLogs.MelnelioLog("CHARACTER NOT SET! characterAtlas : " + GameController._pInstance._pPlayerActor.ToString());
        _barCharacter.lockaspect = GUIAnchor.LockAspect.Horizontal;
        _barCharacter.Refresh();
    }

    void SetAttackIcon()
    {
        string weaponName = string.Empty;
        // Flying games always show the heavy blaster and running games the player's current
        // weapon; any other controller leaves the name empty and the icons untouched.
        if (GameController._pInstance is FlyingGameController)
        {
            weaponName = GameDefines.GlobalDefines._weaponPrefabNames[EWeapon.BLASTER_HEAVY];
        }
        else if (GameController._pInstance is RunningGameController)
        {
            weaponName = GameDefines.GlobalDefines._weaponPrefabNames[RunningGameController.Instance._player._weaponType];
        }

        if (weaponName != string.Empty)
        {
            if (!TexturePackManager.SetTexturePackOnObject(_attackButtonOn, _textureWeapons, "Controls/" + weaponName))
                PersonalLogs.MelnelioLog("WEAPON NOT SET! : Controls/" + weaponName);
            _attackButtonOn.Refresh();
            // The off state uses the same texture name with an _Over suffix.
            if (!TexturePackManager.SetTexturePackOnObject(_attackButtonOff, _textureWeapons, "Controls/" + weaponName + "_Over"))
                PersonalLogs.MelnelioLog("WEAPON NOT SET! : Controls/" + weaponName);
            _attackButtonOff.Refresh();
        }
    }

    void SetBoostData()
    {
		// Runs only while a flying game exists; the normalised boost becomes the dial angle, so
		// 0.25 draws 90 degrees.
		if(FlyingGameController._pInstanceFlyingGame)
		{
			// When boost is pressed, the down dial shows and the up dial hides, otherwise the
			// reverse; both are refreshed either way.
			if(FlyingGameController._pInstanceFlyingGame._pBoostPressed)
			{
				_boostUp._pGUIObject.visible = false;
				_boostDown._pGUIObject.visible = true;
				_boostDown._pAngle = FlyingGameController._pInstanceFlyingGame._pBoostValueNormalised * 360;
			}
			else
			{
				_boostDown._pGUIObject.visible = false;
				_boostUp._pGUIObject.visible = true;
				_boostUp._pAngle = FlyingGameController._pInstanceFlyingGame._pBoostValueNormalised * 360;
			}
			_boostUp.Refresh();
			_boostDown.Refresh();
		}
    }

    void SetHealthData()
    {
        int health = 0;
        // Any positive health is truncated and clamped to 1..100, so 0.4 shows 1, and only zero or
        // below shows 0.
        if (GameController._pInstance._pPlayer._pHealth > 0.0f)
        {
            health = Mathf.Clamp((int)GameController._pInstance._pPlayer._pHealth, 1, 100);
        }

        _health.guiText = health.ToString();

        // This uses the clamped value: with a maximum of 100, 25 shows the bad indicator and 26
        // the good one.
        if (health > GameController._pInstance._pPlayer._pHealthMax * 0.25)
        {
            _healthGood.visible = true;
            _healthBad.visible = false;
        }
        else
        {
            _healthGood.visible = false;
            _healthBad.visible = true;
        }
    }

    void SetRageData()
    {
        // While rage is active, the bar holds full alpha and shows the remaining rage time divided
        // by 10, so 5 fills half the bar; above 10, SetBarWidth caps and flashes it.
        if (GameController._pInstance._pIsRageActive)
        {
            ResetFlashBar(_barRage);
            SetBarWidth(_barRage, GameController._pInstance._pRageTimeRemaining / 10.0f);
        }
        else
        {
            if (GameController._pInstance._pNormalisedRage >= GameController._pInstance._pNormalisedRageFlashLevel)
                FlashBar( _barRage );
            // The flash resets when rage drops, and the drop is remembered so a later rise pulses again.
            if (_previousRage > GameController._pInstance._pNormalisedRage)
            {
                ResetFlashBar( _barRage );
                _previousRage = GameController._pInstance._pNormalisedRage;
            }
            SetBarWidth(_barRage, GameController._pInstance._pNormalisedRage);
        }

        // The pulse starts the icon at scale 3 and shrinks its scale and its blend by 0.25 per
        // update; getting from 3 back to a scale of 1 takes 9 updates, after which blend is set to
        // 0. Rises that happen during a pulse are picked up once it ends.
        if (_scaleBigRage)
        {
            _iconRageTransform.localScale = new Vector3(_scaleToRage, _scaleToRage, _iconRageTransform.localScale.z);
            _scaleToRage -= _scaleShrink;
            _iconRage._pGUIObject.Refresh();
            _iconRage._pBlend -= _scaleBlend;
            if (_iconRageTransform.localScale.x <= _iconRageScale.x)
            {
                _scaleBigRage = false;
                _iconRage._pBlend = 0.0f;
            }
        }
        else if (_previousRage < GameController._pInstance._pNormalisedRage)
        {
            _previousRage = GameController._pInstance._pNormalisedRage;
            _scaleToRage = _scaleMax;
            _iconRageScale = _iconRageTransform.localScale;
            _iconRage._pBlend = 1;
            _scaleBigRage = true;
        }
    }

    void SetHolocronData()
    {
        float width = 0.0f;

        // With a gold best medal, the bar measures against the stored best holocron count;
        // otherwise it measures against the level's target count.
        if (PlayerData.GetBestMedal() == GameDefines.EMedal.GOLD)
        {
            width = (float)GameController._pInstance._pPlayer._pNumHolocronsCollected / PlayerData.GetBestNumHolocronsCollected();
        }
        else
        {
            width = (float)GameController._pInstance._pPlayer._pNumHolocronsCollected / GameController._pInstance._pTargetHolocrons;
        }

        if (_scaleBigHolocron)
        {
            _iconHolocronTransform.localScale = new Vector3(_scaleToHolocron, _scaleToHolocron, _iconHolocronTransform.localScale.z);
            _scaleToHolocron -= _scaleShrink;
            _iconHolocron._pGUIObject.Refresh();
            _iconHolocron._pBlend -= _scaleBlend;
            if (_iconHolocronTransform.localScale.x <= _iconHolocronScale.x)
            {
                _scaleBigHolocron = false;
                _iconHolocron._pBlend = 0.0f;
            }
        }
        else if (_previousHolocron < GameController._pInstance._pPlayer._pNumHolocronsCollected)
        {
            _previousHolocron = GameController._pInstance._pPlayer._pNumHolocronsCollected;
            _scaleToHolocron = _scaleMax;
            _iconHolocronScale = _iconHolocronTransform.localScale;
            _iconHolocron._pBlend = 1;
            PersonalLogs.MelnelioLog("SCALING: " + _iconHolocronTransform.localScale.x + " != " + _iconHolocronScale.x);
            _scaleBigHolocron = true;
        }

        // Collecting 17 of a target of 20 gives 0.85, the point at which the bar starts flashing.
        if (width >= 0.85f)
        {
            FlashBar( _barHolocrons );
        }

        SetBarWidth(_barHolocrons, width);
    }

    /// <summary>
    /// Widths above 1 are capped at a full bar and flash.
    /// </summary>
    void SetBarWidth(GUIEd_Wiper barObj, float barWidth)
    {
        if (barWidth > 1.0f)
        {
            FlashBar(barObj);
            barObj._pWipe = 1.0f;
        }
        else
        {
            barObj._pWipe = barWidth;
        }
    }

    void FlashBar(GUIEd_Wiper barObj)
    {
        // Alpha ping-pongs between 0 and 1: the direction flips at either end, then alpha moves
        // one step.
        if (barObj._pGUIObject.alphaInShader >= 1.0f)
        {
            _barAlpha = -1;
        }

        if (barObj._pGUIObject.alphaInShader <= 0.0f)
        {
            _barAlpha = 1;
        }

        barObj._pGUIObject.alphaInShader += _cBarFade * _barAlpha;
    }

    void ResetFlashBar(GUIEd_Wiper barObj)
    {
        barObj._pGUIObject.alphaInShader = 1.0f;
    }

    void SetMobileButtonControlRects()
    {
        if (_mobileControls == null)
            return;

        // In a falling game the D-pad button itself is the tracking area; otherwise the separate
        // _DPadRect defines it.
        if (_DPadButton.visible)
            _mobileControls._screenSpaceToTrackIn = TrillianRectToScreenRect(GameController._pInstance is FallingGameController ? _DPadButton.GetRawScreenBounds() : _DPadRect.GetRawScreenBounds());
        else
            _mobileControls._screenSpaceToTrackIn = _nullRect;

        // Each control's touch area is its button's screen rectangle while the button is visible,
        // and the zero rectangle otherwise.
        _mobileControls.setControlRect(SimpleInputControl.Attack, _attackButton.visible ? TrillianRectToScreenRect( _attackButton.GetRawScreenBounds() ) : _nullRect);
        _mobileControls.setControlRect(SimpleInputControl.Boost, _boostButton.visible ? TrillianRectToScreenRect(_boostButton.GetRawScreenBounds()) : _nullRect);
        _mobileControls.setControlRect(SimpleInputControl.Jump, _jumpButton.visible ? TrillianRectToScreenRect(_jumpButton.GetRawScreenBounds()) : _nullRect);
        _mobileControls.setControlRect(SimpleInputControl.Left, _leftButton.visible ? TrillianRectToScreenRect(_leftButton.GetRawScreenBounds()) : _nullRect);
        _mobileControls.setControlRect(SimpleInputControl.Right, _rightButton.visible ? TrillianRectToScreenRect(_rightButton.GetRawScreenBounds()) : _nullRect);
    }

    /// <summary>
    /// Hides both fullscreen buttons if present; the toggle signal calls this too, so toggling only
    /// hides them again.
    /// </summary>
    void SetFullscreenState()
    {
        if (_fullScreenButton != null)
            _fullScreenButton.visible = false;
        if (_fullScreenOffButton != null)
            _fullScreenOffButton.visible = false;
    }

    #endregion PRIVATE FUNCTIONS

    #region  SIGNALS RECEIVED

    void OnSignal_ReturnToMainMenu()
    {
        FollowLink("Results");
    }

    void OnSignal_Results(MonoBehaviour sender)
    {
        Utils.LogSignal("OnSignal_Results", sender);

        FollowLink("Results");
    }

    void OnSignal_Pause()
    {
        FollowLink("Pause");
    }

    void OnSignal_ToggleFullscreen(MonoBehaviour sender)
    {
        Utils.LogSignal("OnSignal_ToggleFullscreen", sender);

        SetFullscreenState();
    }

    void OnSignal_InputDown()
    {
    }

    void OnSignal_InputUp()
    {
    }

    #endregion SIGNALS RECEIVED
}
