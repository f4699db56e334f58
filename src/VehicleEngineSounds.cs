/*
 * Plays a vehicle's engine sound and bends its pitch with steering input, and adds a three-part
 * boost sound for the player's vehicle. BeginEngine fires the engine sound and keeps its source.
 * UpdatePitching sets a target pitch from the pressed directions and moves the source's pitch
 * toward it. Update runs the boost start, loop and stop sounds from the flying game's boost
 * button. The player flag comes only from UpdatePitching, so boost sounds play only after it has
 * been called with isPlayer true.
 */
using UnityEngine;

public class VehicleEngineSounds : MonoBehaviour
{
    public string engineSound;

    private bool _isPlayer;
    /// <summary>
    /// Seconds the boost has been held. Zero means not boosting, so the value also marks the frames
    /// where boosting starts and stops.
    /// </summary>
    private float _boostTimer;

    private GameObject _boostSoundObjStart;
    private GameObject _boostSoundObjLoop;
    private GameObject _boostSoundObjFinish;

    private AudioSource _engineSoundSrc;
    private AudioSource _boostSoundSrcStart;
    private AudioSource _boostSoundSrcLoop;
    private AudioSource _boostSoundSrcFinish;

    private float _currentPitch;

    /// <summary>
    /// A boost must last over one second before the stop sound plays, so short taps end without it.
    /// </summary>
    private const float TIME_TO_ALLOW_STOP_SOUND = 1.0f;

    private const string TRIGGER_BOOST_START = "ShipBoost_Start";
    private const string TRIGGER_BOOST_LOOP = "ShipBoost_Loop";
    private const string TRIGGER_BOOST_STOP = "ShipBoost_Stop";
    
    public float pitchChangeDelta = 0.25f;
    public float pitchChangeDeltaBoost = 0.5f;

    public float restingPitch = 1.0f;
    public float movingUpPitch = 0.8f;
    public float movingDownPitch = 1.2f;
    public float bankingRightPitch = 1.2f;
    public float bankingLeftPitch = 1.2f;
    public float boostingPitchBump = 0.6f;
    
    void Awake()
    {
        // Each boost sound gets its own child object at the vehicle's origin, so the three can
        // play and be stopped separately.
        _boostSoundObjStart = new GameObject(TRIGGER_BOOST_START);
        _boostSoundObjStart.transform.parent = transform;
        _boostSoundObjStart.transform.localPosition = Vector3.zero;

        _boostSoundObjLoop = new GameObject(TRIGGER_BOOST_LOOP);
        _boostSoundObjLoop.transform.parent = transform;
        _boostSoundObjLoop.transform.localPosition = Vector3.zero;

        _boostSoundObjFinish = new GameObject(TRIGGER_BOOST_STOP);
        _boostSoundObjFinish.transform.parent = transform;
        _boostSoundObjFinish.transform.localPosition = Vector3.zero;
    }

    public void BeginEngine()
    {
        if (SFXTriggerManager.Instance != null)
        {
            _engineSoundSrc = SFXTriggerManager.Instance.Fire(engineSound, gameObject);
        }
    }

    public void StopEngine()
    {
        if (_engineSoundSrc != null)
        {
            SoundManager.StopSFXObject(_engineSoundSrc);
        }
    }

	void Update () 
    {
	    UpdateBoosting();
	}

    void UpdateBoosting()
    {
        if (!_isPlayer)
        {
            return;
        }

        bool boosting = (FlyingGameController._pInstanceFlyingGame != null && FlyingGameController._pInstanceFlyingGame._pBoostPressed);

        if (boosting)
        {
            // On the first boosting frame, start and loop fire together, and a stop sound still
            // playing from the last boost is cut off.
            if (_boostTimer == 0f)
            {
                _boostSoundSrcStart = SFXTriggerManager.Instance.Fire(TRIGGER_BOOST_START, _boostSoundObjStart);
                _boostSoundSrcLoop = SFXTriggerManager.Instance.Fire(TRIGGER_BOOST_LOOP, _boostSoundObjLoop);

                if (_boostSoundSrcFinish != null && _boostSoundSrcFinish.isPlaying)
                {
                    SoundManager.StopSFXObject(_boostSoundSrcFinish);
                    _boostSoundSrcFinish = null;
                }
            }

            _boostTimer += Time.deltaTime;
        }
        else
        {
            if (_boostTimer != 0f) // We've just swicthed off boosting
            {
                if (_boostSoundSrcLoop != null)
                {
                    SoundManager.StopSFXObject(_boostSoundSrcLoop);
                    _boostSoundSrcLoop = null;
                }

                if (_boostSoundSrcStart != null && _boostSoundSrcStart.isPlaying)
                {
                    SoundManager.StopSFXObject(_boostSoundSrcStart);
                    _boostSoundSrcStart = null;
                }

                // For example, a 1.5 s boost plays the stop sound and a 0.5 s boost does not.
                if (_boostTimer > TIME_TO_ALLOW_STOP_SOUND)
                {
                    _boostSoundSrcFinish = SFXTriggerManager.Instance.Fire(TRIGGER_BOOST_STOP, _boostSoundObjFinish);
                }

                _boostTimer = 0f;
            }
        }
    }

    public void UpdatePitching(bool up, bool down, bool left, bool right, bool isPlayer)
    {
        // Directions are applied in the order up, down, left, right. The first pressed direction
        // replaces the resting pitch, and each later one is averaged with the running value. With
        // the defaults, up plus right gives 0.8, then (0.8+1.2)/2 = 1.0, and boosting adds 0.6 for
        // a target of 1.6.
        float pitch = restingPitch;

        _isPlayer = isPlayer;
        bool boosting = _isPlayer && (FlyingGameController._pInstanceFlyingGame != null && FlyingGameController._pInstanceFlyingGame._pBoostPressed);
        bool hasAdjusted = false;

        pitch = CalculateDirectionPitch(up, movingUpPitch, pitch, ref hasAdjusted);
        pitch = CalculateDirectionPitch(down, movingDownPitch, pitch, ref hasAdjusted);
        pitch = CalculateDirectionPitch(left, bankingLeftPitch, pitch, ref hasAdjusted);
        pitch = CalculateDirectionPitch(right, bankingRightPitch, pitch, ref hasAdjusted);

        if (boosting)
        {
            pitch += boostingPitchBump;
        }

        // The step is capped per call, so pitch changes by at most 0.25 per second, or 0.5 while
        // boosting; going from 1.0 to 1.6 while boosting takes 1.2 s.
        _currentPitch = Mathf.MoveTowards(_currentPitch, pitch, Time.deltaTime * (boosting ? pitchChangeDeltaBoost : pitchChangeDelta));

        if (_engineSoundSrc != null)
        {
            _engineSoundSrc.pitch = _currentPitch;
        }
    }

    float CalculateDirectionPitch(bool dirPressed, float dirPitch, float currentPitch, ref bool hasAdjusted)
    {
        // hasAdjusted is shared across the four calls by ref, so only the first pressed direction
        // replaces the pitch outright.
        if (dirPressed)
        {
            if (!hasAdjusted)
            {
                hasAdjusted = true;
                return dirPitch;
            }
            else
            {
                return (currentPitch + dirPitch) / 2f;
            }
        }


        return currentPitch;
    }
}
