/*
 * Declares the shared enums for medals, sides and spawnable actors, plus a static settings class.
 * The settings read the "config" data on every access, through JsonLoader's per-name cache, so
 * only the first read parses the file. The side being played is kept only in memory and starts as
 * LIGHT.
 */
using System.Collections.Generic;

namespace GameDefines
{
    /// <summary>
    /// NONE is 0, so a saved medal value of 0 casts to NONE.
    /// </summary>
    public enum EMedal
    {
        NONE,
        BRONZE,
        SILVER,
        GOLD
    }

    public enum ESide
    {
        LIGHT,
        DARK
    }

    public enum EActorSpawnable
    {
        AT_AP,
        AT_AT,
        AT_AT_DRIVER,
        B_WING,
        V_WING,
        BATTLE_DROID,
        CORPS_TROOPER,
        DAK_RALTER,
        DROID_GUNSHIP,
        GREE,
        IMPERIAL_CREW,
        IMPERIAL_OFFICER,
        NELMOLDIAN,
        REBEL_PILOT,
        SCOUT_FIGHTER,
        SNOWSPEEDER,
        STORMTROOPER,
        STAR_DESTROYER,
        SUPER_BATTLE_DROID,
        SNOW_TROOPER,
        TEN_NUMB,
        TRI_FIGHTER,
        TIE_FIGHTER,
        VEERS,
        VULTURE_DROID,
        V_WING_PILOT,
        GAUNTLET,
        X_WING,
        INTERCEPTOR,
        WOOKIEE,
        TARFULL
    }

    /// <summary>
    /// Game-wide settings, read from the "config" data, and the side being played.
    /// </summary>
    public static class GlobalDefines
    {
        private static ESide _side = ESide.LIGHT;

        /// <summary>
        /// The example builds "Controls/" atlas frame names from these names.
        /// </summary>
        public static readonly Dictionary<EWeapon, string> _weaponPrefabNames = new Dictionary<EWeapon, string>
        {
            { EWeapon.BLASTER_HEAVY, "BlasterHeavy" },
            { EWeapon.SABER, "Saber" }
        };

        public static bool _pIsSubmissionBuild
        {
            get { return (bool)JsonLoader.data("config")["submission_build"]; }
        }

        public static bool _pIsPartnerVersion
        {
            get { return (bool)JsonLoader.data("config")["partner_version"]; }
        }

        public static string _pExitAppMessage
        {
            get { return (string)JsonLoader.data("config")["exit_message"]; }
        }

        /// <summary>
        /// Nothing here saves the side, so each run starts on LIGHT.
        /// </summary>
        public static ESide _pSide
        {
            get { return _side; }
            set { _side = value; }
        }
    }
}
