/*
 * Reads the saved mute flags from PlayerPrefs, where only the value 1 counts as muted, so a key
 * that was never set reads as unmuted. The instance that woke last is kept as Instance, and
 * stopping an effect stops its AudioSource.
 */
using UnityEngine;

/// <summary>
/// The player's sound settings, saved in PlayerPrefs, and stopping sound effects.
/// </summary>
public class SoundManager : MonoBehaviour
{
    private const string MUTED_KEY = "soundManager_muted";
    private const string MUSIC_MUTED_KEY = "soundManager_musicMuted";

    private static SoundManager _instance;

    public static SoundManager Instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        _instance = this;
    }

    public static bool IsMuted()
    {
        return PlayerPrefs.GetInt(MUTED_KEY) == 1;
    }

    public static bool IsMusicMuted()
    {
        return PlayerPrefs.GetInt(MUSIC_MUTED_KEY) == 1;
    }

    public static void StopSFXObject(AudioSource source)
    {
        source.Stop();
    }
}
