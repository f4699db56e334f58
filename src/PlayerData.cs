using GameDefines;
using UnityEngine;

/// <summary>
/// The player's saved bests per level. The calls without a level answer for the level being
/// played.
/// </summary>
public static class PlayerData
{
    private static string _currentLevel;

    public static string _pCurrentLevel
    {
        get { return _currentLevel; }
        set { _currentLevel = value; }
    }

    public static EMedal GetBestMedal()
    {
        return GetBestMedal(_currentLevel);
    }

    public static EMedal GetBestMedal(string level)
    {
        return (EMedal)PlayerPrefs.GetInt("playerData_" + level + "_bestMedal");
    }

    public static int GetBestNumHolocronsCollected()
    {
        return GetBestNumHolocronsCollected(_currentLevel);
    }

    public static int GetBestNumHolocronsCollected(string level)
    {
        return PlayerPrefs.GetInt("playerData_" + level + "_bestHolocrons");
    }
}
