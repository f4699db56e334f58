using GameDefines;
using UnityEngine;

/// <summary>
/// The running game: its player, input, rage and holocron target. The last one to wake is the
/// running game.
/// </summary>
public class GameController : MonoBehaviour
{
    private static GameController _instance;

    public Player _player;
    public EActorSpawnable _playerActor;
    public SimpleInput _input;
    public int _targetHolocrons = 20;

    public float _rage;
    public float _rageMax = 100f;
    /// <summary>
    /// The rage at which the rage bar flashes.
    /// </summary>
    public float _rageFlashLevel = 90f;
    public float _rageTimeRemaining;

    private bool _paused;

    public static GameController _pInstance
    {
        get { return _instance; }
    }

    public bool _pPaused
    {
        get { return _paused; }
        set { _paused = value; }
    }

    public Player _pPlayer
    {
        get { return _player; }
    }

    public EActorSpawnable _pPlayerActor
    {
        get { return _playerActor; }
    }

    public SimpleInput _pInput
    {
        get { return _input; }
    }

    public int _pTargetHolocrons
    {
        get { return _targetHolocrons; }
    }

    /// <summary>
    /// Rage is active while it has time left.
    /// </summary>
    public bool _pIsRageActive
    {
        get { return _rageTimeRemaining > 0f; }
    }

    public float _pRageTimeRemaining
    {
        get { return _rageTimeRemaining; }
    }

    public float _pNormalisedRage
    {
        get { return _rage / _rageMax; }
    }

    public float _pNormalisedRageFlashLevel
    {
        get { return _rageFlashLevel / _rageMax; }
    }

    void Awake()
    {
        _instance = this;
    }
}
