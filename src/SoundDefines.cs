/*
 * Maps each spawnable actor type to the name of its weapon-fire sound, with a parallel table that
 * gives a bonus variant; both lookups are static and keep no state. The names fall into seven
 * groups: shooter dark, light and rotating, cannon fire, and blaster dark, light and rifle, each
 * with a matching _Bonus name. Both switches cover the same 31 actor types, and each gives an
 * actor the bonus counterpart of its normal sound, so the two tables must be edited together. Any
 * other actor type is logged and gives null.
 */
using GameDefines;

public class SoundDefines
{
    /// <summary>
    /// Shooter and cannon group. The rotating shooter is used only for AT_AP, and the cannon only
    /// for STAR_DESTROYER.
    /// </summary>
    private const string SHOOTER_DARK = "Shooter_Dark";
    private const string SHOOTER_LIGHT = "Shooter_Light";
    private const string SHOOTER_ROTATING = "Shooter_Rotating";
    private const string CANNON_FIRE = "Cannon_Fire";

    /// <summary>
    /// Blaster group. The rifle goes only to IMPERIAL_OFFICER and STORMTROOPER, and the light
    /// blaster to DAK_RALTER, REBEL_PILOT and TEN_NUMB.
    /// </summary>
    private const string BLASTER_DARK = "Blaster_Dark";
    private const string BLASTER_LIGHT = "Blaster_Light";
    private const string BLASTER_RIFLE = "Blaster_Rifle";

    /// <summary>
    /// Each bonus name is its normal name with a "_Bonus" suffix, so "Shooter_Dark" becomes
    /// "Shooter_Dark_Bonus".
    /// </summary>
    private const string SHOOTER_DARK_BONUS = "Shooter_Dark_Bonus";
    private const string SHOOTER_LIGHT_BONUS = "Shooter_Light_Bonus";
    private const string SHOOTER_ROTATING_BONUS = "Shooter_Rotating_Bonus";
    private const string CANNON_FIRE_BONUS = "Cannon_Fire_Bonus";

    private const string BLASTER_DARK_BONUS = "Blaster_Dark_Bonus";
    private const string BLASTER_LIGHT_BONUS = "Blaster_Light_Bonus";
    private const string BLASTER_RIFLE_BONUS = "Blaster_Rifle_Bonus";

    /// <summary>
    /// Returns the normal fire sound for an actor; for example, TIE_FIGHTER gives "Shooter_Dark"
    /// and STORMTROOPER gives "Blaster_Rifle". Callers must handle a null result for any actor type
    /// not listed.
    /// </summary>
    public static string LookupBlasterSounds(EActorSpawnable actorType)
    {
        switch (actorType)
        {
            // Each case returns directly, so there is no fall-through and the order of cases does
            // not matter.
            case EActorSpawnable.AT_AP:
                return SHOOTER_ROTATING;
            case EActorSpawnable.AT_AT:
                return SHOOTER_DARK;
            case EActorSpawnable.AT_AT_DRIVER:
                return BLASTER_DARK;
            case EActorSpawnable.B_WING:
                return SHOOTER_LIGHT;
            case EActorSpawnable.V_WING:
                return SHOOTER_LIGHT;
            // Nine actor types share the dark blaster: AT_AT_DRIVER, BATTLE_DROID, CORPS_TROOPER,
            // GREE, IMPERIAL_CREW, NELMOLDIAN, SUPER_BATTLE_DROID, SNOW_TROOPER and VEERS.
            case EActorSpawnable.BATTLE_DROID:
                return BLASTER_DARK;
            case EActorSpawnable.CORPS_TROOPER:
                return BLASTER_DARK;
            case EActorSpawnable.DAK_RALTER:
                return BLASTER_LIGHT;
            case EActorSpawnable.DROID_GUNSHIP:
                return SHOOTER_DARK;
            case EActorSpawnable.GREE:
                return BLASTER_DARK;
            case EActorSpawnable.IMPERIAL_CREW:
                return BLASTER_DARK;
            case EActorSpawnable.IMPERIAL_OFFICER:
                return BLASTER_RIFLE;
            case EActorSpawnable.NELMOLDIAN:
                return BLASTER_DARK;
            case EActorSpawnable.REBEL_PILOT:
                return BLASTER_LIGHT;
            case EActorSpawnable.SCOUT_FIGHTER:
                return SHOOTER_LIGHT;
            case EActorSpawnable.SNOWSPEEDER:
                return SHOOTER_LIGHT;
            case EActorSpawnable.STORMTROOPER:
                return BLASTER_RIFLE;
            case EActorSpawnable.STAR_DESTROYER:
                return CANNON_FIRE;
            case EActorSpawnable.SUPER_BATTLE_DROID:
                return BLASTER_DARK;
            case EActorSpawnable.SNOW_TROOPER:
                return BLASTER_DARK;
            case EActorSpawnable.TEN_NUMB:
                return BLASTER_LIGHT;
            case EActorSpawnable.TRI_FIGHTER:
                return SHOOTER_DARK;
            // TIE_FIGHTER is one of six actors on the dark shooter, with AT_AT, DROID_GUNSHIP,
            // TRI_FIGHTER, VULTURE_DROID and GAUNTLET.
            case EActorSpawnable.TIE_FIGHTER:
                return SHOOTER_DARK;
            case EActorSpawnable.VEERS:
                return BLASTER_DARK;
            case EActorSpawnable.VULTURE_DROID:
                return SHOOTER_DARK;
            case EActorSpawnable.V_WING_PILOT:
                return SHOOTER_LIGHT;
            case EActorSpawnable.GAUNTLET:
                return SHOOTER_DARK;
            case EActorSpawnable.X_WING:
                return SHOOTER_LIGHT;
            case EActorSpawnable.INTERCEPTOR:
                return SHOOTER_LIGHT;
            // WOOKIEE and TARFULL take the light shooter, the group shared by nine actor types.
            case EActorSpawnable.WOOKIEE:
                return SHOOTER_LIGHT;
            case EActorSpawnable.TARFULL:
                return SHOOTER_LIGHT;
        }

        // Reached only for an actor type that has no case here; the log names the actor and null
        // is returned.
        UnityEngine.Debug.Log("Unknown Sound to return for actor: " + actorType);
        return null;
    }

    /// <summary>
    /// Bonus counterpart of LookupBlasterSounds: every case returns its group's _Bonus name, so
    /// STAR_DESTROYER gives "Cannon_Fire_Bonus" and AT_AP gives "Shooter_Rotating_Bonus".
    /// </summary>
    public static string LookupBonusBlasterSounds(EActorSpawnable actorType)
    {
        switch (actorType)
        {
            case EActorSpawnable.AT_AP:
                return SHOOTER_ROTATING_BONUS;
            case EActorSpawnable.AT_AT:
                return SHOOTER_DARK_BONUS;
            case EActorSpawnable.AT_AT_DRIVER:
                return BLASTER_DARK_BONUS;
            case EActorSpawnable.B_WING:
                return SHOOTER_LIGHT_BONUS;
            case EActorSpawnable.V_WING:
                return SHOOTER_LIGHT_BONUS;
            case EActorSpawnable.BATTLE_DROID:
                return BLASTER_DARK_BONUS;
            case EActorSpawnable.CORPS_TROOPER:
                return BLASTER_DARK_BONUS;
            case EActorSpawnable.DAK_RALTER:
                return BLASTER_LIGHT_BONUS;
            case EActorSpawnable.DROID_GUNSHIP:
                return SHOOTER_DARK_BONUS;
            case EActorSpawnable.GREE:
                return BLASTER_DARK_BONUS;
            case EActorSpawnable.IMPERIAL_CREW:
                return BLASTER_DARK_BONUS;
            case EActorSpawnable.IMPERIAL_OFFICER:
                return BLASTER_RIFLE_BONUS;
            case EActorSpawnable.NELMOLDIAN:
                return BLASTER_DARK_BONUS;
            case EActorSpawnable.REBEL_PILOT:
                return BLASTER_LIGHT_BONUS;
            case EActorSpawnable.SCOUT_FIGHTER:
                return SHOOTER_LIGHT_BONUS;
            case EActorSpawnable.SNOWSPEEDER:
                return SHOOTER_LIGHT_BONUS;
            case EActorSpawnable.STORMTROOPER:
                return BLASTER_RIFLE_BONUS;
            case EActorSpawnable.STAR_DESTROYER:
                return CANNON_FIRE_BONUS;
            case EActorSpawnable.SUPER_BATTLE_DROID:
                return BLASTER_DARK_BONUS;
            case EActorSpawnable.SNOW_TROOPER:
                return BLASTER_DARK_BONUS;
            case EActorSpawnable.TEN_NUMB:
                return BLASTER_LIGHT_BONUS;
            case EActorSpawnable.TRI_FIGHTER:
                return SHOOTER_DARK_BONUS;
            case EActorSpawnable.TIE_FIGHTER:
                return SHOOTER_DARK_BONUS;
            case EActorSpawnable.VEERS:
                return BLASTER_DARK_BONUS;
            case EActorSpawnable.VULTURE_DROID:
                return SHOOTER_DARK_BONUS;
            case EActorSpawnable.V_WING_PILOT:
                return SHOOTER_LIGHT_BONUS;
            case EActorSpawnable.GAUNTLET:
                return SHOOTER_DARK_BONUS;
            case EActorSpawnable.X_WING:
                return SHOOTER_LIGHT_BONUS;
            case EActorSpawnable.INTERCEPTOR:
                return SHOOTER_LIGHT_BONUS;
            case EActorSpawnable.WOOKIEE:
                return SHOOTER_LIGHT_BONUS;
            case EActorSpawnable.TARFULL:
                return SHOOTER_LIGHT_BONUS;
        }

        // Logs the same message as LookupBlasterSounds, so the log line does not show which of the
        // two tables was asked.
        UnityEngine.Debug.Log("Unknown Sound to return for actor: " + actorType);
        return null;
    }
}
