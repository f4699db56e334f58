/// <summary>
/// The weapons a player can carry; GlobalDefines maps each to a prefab name.
/// </summary>
public enum EWeapon
{
    BLASTER_HEAVY,
    SABER
}
