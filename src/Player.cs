/*
 * Player state lives in public fields, read through the _p properties. Health starts at its
 * maximum of 100, and the weapon starts as the heavy blaster.
 */
using UnityEngine;

/// <summary>
/// The player's health, holocrons collected and weapon.
/// </summary>
public class Player : MonoBehaviour
{
    public float _health = 100f;
    public float _healthMax = 100f;
    public int _numHolocronsCollected;
    public EWeapon _weaponType = EWeapon.BLASTER_HEAVY;

    public float _pHealth
    {
        get { return _health; }
    }

    public float _pHealthMax
    {
        get { return _healthMax; }
    }

    public int _pNumHolocronsCollected
    {
        get { return _numHolocronsCollected; }
    }
}
