/// <summary>
/// Names the PlayerPrefs keys that hold progress, coins and stars, and the level and train totals;
/// per-level star keys append the level index.
/// </summary>
public class GlobalVariables
{
    public static string sTotalUnlockedLevels = "TotalUnlockedLevels";
    public static string sTotalTrainsUnlocked = "TotalTrainsUnlocked";
    public static string sTotalStarsGained = "TotalStarsGained";
    public static string sStarsGainedInEachLevel = "StarsGainedInLevel";
    public static string sTotalCoinsAvaliable = "TotalCoinsAvaliable";

    public static int iTotalLevels = 35;
    public static int iTotalTrainsAvalaiable = 10;
}
