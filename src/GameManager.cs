/*
 * Reads and writes gold, skin and platform in PlayerPrefs at every access, each 0 while unset,
 * while the ad count is read only once, when the class is first used.
 */
using UnityEngine;

/// <summary>
/// The player's progress, kept in PlayerPrefs.
/// </summary>
public static class GameManager
{
    public static int ADTimes = PlayerPrefs.GetInt("ADTimes");

    public static int Gold
    {
        get { return PlayerPrefs.GetInt("Gold"); }
        set { PlayerPrefs.SetInt("Gold", value); }
    }
    public static int SkinID
    {
        get { return PlayerPrefs.GetInt("SkinID"); }
        set { PlayerPrefs.SetInt("SkinID", value); }
    }
    public static int PlatformID
    {
        get { return PlayerPrefs.GetInt("PlatformID"); }
        set { PlayerPrefs.SetInt("PlatformID", value); }
    }
}
