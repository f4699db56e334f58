using UnityEngine;

/// <summary>
/// Plays sound effects by trigger name: each trigger plays the clip of the same name.
/// </summary>
public class SFXTriggerManager : MonoBehaviour
{
    private static SFXTriggerManager _instance;

    public AudioClip[] _clips = new AudioClip[0];

    private bool _sfxEnabled = true;

    public static SFXTriggerManager Instance
    {
        get { return _instance; }
    }

    public bool _pSFXEnabled
    {
        get { return _sfxEnabled; }
        set { _sfxEnabled = value; }
    }

    void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Plays the trigger's clip on an AudioSource of the target and returns that source; null when
    /// sound effects are off or the trigger has no clip.
    /// </summary>
    public AudioSource Fire(string trigger, GameObject target)
    {
        if (!_sfxEnabled)
            return null;

        AudioClip clip = System.Array.Find(_clips, c => c.name == trigger);
        if (clip == null)
            return null;

        AudioSource source = target.GetComponent<AudioSource>();
        if (source == null)
            source = target.AddComponent<AudioSource>();
        source.clip = clip;
        source.Play();
        return source;
    }
}
