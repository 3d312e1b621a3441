using UnityEngine;

/// <summary>
/// The saved music and sound settings; both are on until saved otherwise.
/// </summary>
public class PlayerPrefTags
{
    public static bool isMusicOn
    {
        get { return PlayerPrefs.GetInt("isMusicOn", 1) == 1; }
    }

    public static bool isSoundOn
    {
        get { return PlayerPrefs.GetInt("isSoundOn", 1) == 1; }
    }
}
