/*
 * Shows one level's entry on the level-select screen. Start writes the best medal and holocron
 * count into the holocron text, promotes the button to ACTIVE if this level's played flag is in
 * PlayerPrefs, then applies the state visuals with SetState and the medal icons with Reset. A
 * press stores the flag, removes the new badge, sends tracking metrics and asks the level-select
 * controller to launch the level.
 */
using UnityEngine;

public class LevelSelectButton : MonoBehaviour
{
    public ScreenControllerLevelSelect _levelSelect;
    public string _levelName;
    public GUIEd_Object _holocrons;
    public GUIEd_Object _levelGold;
    public GUIEd_Object _levelSilver;
    public GUIEd_Object _levelBronze;
    public GUIEd_Object _stateComingSoon;
    public GUIEd_Object _stateNew;
    public GUIEd_Object _character;
    public EState _state = EState.ACTIVE;

    /// <summary>
    /// PlayerPrefs key for the played flag, built from the level name; a level named X gives
    /// levelSelectButton_X_played.
    /// </summary>
    string PLAY_KEY
    {
        get
        {
            return "levelSelectButton_" + _levelName + "_played";
        }
    }

    public enum EState
    {
        COMING_SOON,
        NEW,
        ACTIVE
    }

    void Start()
    {
        PersonalLogs.MelnelioLog("[LEVEL MEDAL] " + _levelName + ": " + PlayerData.GetBestMedal(_levelName) + ": " + PlayerData.GetBestNumHolocronsCollected(_levelName));

        //Set holocrons
        _holocrons.guiText = string.Format("{0} ({1})", PlayerData.GetBestMedal(_levelName), PlayerData.GetBestNumHolocronsCollected(_levelName));

        // A stored 1 overrides the state set in the inspector, so a NEW or COMING_SOON button
        // becomes ACTIVE once the level has been launched from it.
        if(PlayerPrefs.HasKey(PLAY_KEY) && PlayerPrefs.GetInt(PLAY_KEY) == 1)
        {
            _state = EState.ACTIVE;
        }

        SetState();

        Reset();
    }

    /// <summary>
    /// Hides every medal icon first so that only the current best medal's icon remains; coming-soon
    /// buttons show none.
    /// </summary>
    public void Reset()
    {
        HideMedals();
        if (_state != EState.COMING_SOON)
            SetMedals();
    }

    void HideMedals()
    {
        _holocrons.visible = false;
        _levelGold.visible = false;
        _levelSilver.visible = false;
        _levelBronze.visible = false;
    }

    /// <summary>
    /// The coming-soon badge shows only for COMING_SOON, the optional new badge only for NEW, and
    /// the character is darkened only for COMING_SOON.
    /// </summary>
    public void SetState()
    {
        switch (_state)
        {
            case EState.ACTIVE:
                SetCharacterState(true); 
                _stateComingSoon.visible = false;
                if (_stateNew != null)
                    _stateNew.visible = false;
                break;
            case EState.COMING_SOON:
                SetCharacterState(false); 
                _stateComingSoon.visible = true;
                if (_stateNew != null)
                    _stateNew.visible = false;
                break;
            case EState.NEW:
                SetCharacterState(true); 
                _stateComingSoon.visible = false;
                if (_stateNew != null)
                    _stateNew.visible = true;
                break;
        }
    }

    void SetCharacterState(bool show)
    {
        // White on all four corners leaves the image as drawn, while opaque black turns it into a
        // silhouette.
        Color32 light = new Color32( 255, 255, 255, 255 );
        Color32 dark = new Color32(0, 0, 0, 255);
        if ( show )
        {
            _character.topLeft = light;
            _character.topRight = light;
            _character.bottomLeft = light;
            _character.bottomRight = light;           
        }
        else
        {
            _character.topLeft = dark;
            _character.topRight = dark;
            _character.bottomLeft = dark;
            _character.bottomRight = dark;
            
        }
    }


    /// <summary>
    /// With no medal only the holocron text appears; this relies on HideMedals having cleared the
    /// other icons first.
    /// </summary>
    public void SetMedals()
    {
        _holocrons.visible = true;
        switch(PlayerData.GetBestMedal(_levelName))
        {
            case GameDefines.EMedal.NONE:
                
                break;
            case GameDefines.EMedal.BRONZE:
                _levelBronze.visible = true;
                break;
            case GameDefines.EMedal.SILVER:
                _levelSilver.visible = true;
                break;
            case GameDefines.EMedal.GOLD:
                _levelGold.visible = true;
                break;
        }
    }

    public void OnSignal_OnPressed()
    {
        // A coming-soon press is ignored unless this is not a submission build and the 4 and 2
        // digit keys are both held.
        if (_state == EState.COMING_SOON && (GameDefines.GlobalDefines._pIsSubmissionBuild || !(Input.GetKey(KeyCode.Alpha4) && Input.GetKey(KeyCode.Alpha2))))
             return;

        if (PlayerPrefs.HasKey(PLAY_KEY) && PlayerPrefs.GetInt(PLAY_KEY) == 1)
        {
            
        }
        else
        {
            PlayerPrefs.SetInt(PLAY_KEY, 1);
            // The badge is destroyed rather than hidden; Unity then compares the destroyed
            // reference equal to null, so later SetState calls skip it.
            if(_stateNew != null)
                DestroyImmediate(_stateNew.gameObject);
        }

        Facades<TrackingFacade>.Instance.setMetricData("level", _levelName);
        Facades<TrackingFacade>.Instance.LogCustomMetric("SelectLevel");

        _levelSelect.OnSignal_LaunchLevel(_levelName);
    }
}
