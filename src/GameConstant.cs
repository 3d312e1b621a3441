/*
 * These static fields are shared by every script that reads GameConstant and keep their values
 * across scene loads. For example, FinalSelectedBus writes vehicleNo from the saved selection.
 */
using UnityEngine;

public class GameConstant : MonoBehaviour {
    public static string currentLevelpref = "CurrentLevel";
    public static string unlockLevelsPref = "TotalLevelsUnlocked";
    public static string Xp_Pref = "XP";
    public static string IsfirsttimeReward= "IsfirsttimeReward";
    public static int screenNo;
    public static bool isWatchVedioLevel;
    public static int vehicleNo;
    public static int sceneChange;
    public static int levelFailCount;
}
