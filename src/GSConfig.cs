/*
 * Holds the Play Games leaderboard and achievement ids and saves a per-object collection count
 * array. It signs the player in, unlocks achievements from saved progress and writes a saved-game
 * snapshot. Start loads objCollectedCount from PlayerPrefsX, or stores the default array when none
 * is saved. It then subscribes to the authentication events and calls authenticate, whose outcome
 * sets isSignG. CheckAchievments and SaveMyDataSavedGames are static and read progress directly
 * from PlayerPrefs and GamePlayManager.
 */
using UnityEngine;
using Prime31;

public class GSConfig : MonoBehaviour
{
    private static GSConfig obj;

    public static string LeaderBoardID = "LEADERBOARD_ID_PLACEHOLDER";

    public static string ACH_1 = "ACHIEVEMENT_1_ID_PLACEHOLDER";
    public static string ACH_2 = "ACHIEVEMENT_2_ID_PLACEHOLDER";
    public static string ACH_3 = "ACHIEVEMENT_3_ID_PLACEHOLDER";
    public static string ACH_4 = "ACHIEVEMENT_4_ID_PLACEHOLDER";
    public static string ACH_5 = "ACHIEVEMENT_5_ID_PLACEHOLDER";
    public static string ACH_6 = "ACHIEVEMENT_6_ID_PLACEHOLDER";
    public static string ACH_7 = "ACHIEVEMENT_7_ID_PLACEHOLDER";
    public static string ACH_8 = "ACHIEVEMENT_8_ID_PLACEHOLDER";
    public static string ACH_9 = "ACHIEVEMENT_9_ID_PLACEHOLDER";
    public static string ACH_10 = "ACHIEVEMENT_10_ID_PLACEHOLDER";
    public static string ACH_11 = "ACHIEVEMENT_11_ID_PLACEHOLDER";
    public static string ACH_12 = "ACHIEVEMENT_12_ID_PLACEHOLDER";
    public static string ACH_13 = "ACHIEVEMENT_13_ID_PLACEHOLDER";
    public static string ACH_14 = "ACHIEVEMENT_14_ID_PLACEHOLDER";
    public static string ACH_15 = "ACHIEVEMENT_15_ID_PLACEHOLDER";

    public static string[] Ach_all ={};

    /// <summary>
    /// Starts false and is changed only by the two authentication handlers.
    /// </summary>
    public static bool isSignG = false;
    /// <summary>
    /// Eighteen zeroed counters by default. When a non-empty saved array exists, Start replaces
    /// this array, so its length then follows the saved data.
    /// </summary>
    public static int[] objCollectList = new int[18];
    


    public static int[] UnlockAchievementLevel = new int[] { 5, 10, 20, 40, 50,75, 90, 101, 125, 150 };
    public static int[] UnlockAchievementPowerups = new int[] { 50, 75, 50, 5, 75 };
    public static int[] UnlockAchievementUseBoosters = new int[] { 1, 3, 4, 1, 4 };

    void Awake()
    {
        obj = this;
        
    }
    // Use this for initialization
    void Start()
    {
        Debug.Log("------- GSCOnfig start::" + objCollectList.Length);

        print("------- GSCOnfig start 11::" + objCollectList.Length);

        // A non-empty array means data was saved earlier. Otherwise the default array is written,
        // so later reads find it.
        if (PlayerPrefsX.GetIntArray("objCollectedCount").Length > 0)
        {
            Debug.Log("--GSConfig already have data");
            objCollectList = PlayerPrefsX.GetIntArray("objCollectedCount");
        }
        else
        {
            Debug.Log("--GSConfig don't have data");
            PlayerPrefsX.SetIntArray("objCollectedCount", objCollectList);
        }

        print("------- GSCOnfig start 22::" + objCollectList.Length);

        // Handlers are attached before authenticate is called, so its result is delivered to them.
        GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
        GPGManager.authenticationFailedEvent += HandleAuthenticationFailedEvent;
        PlayGameServices.authenticate();

    }
    // Update is called once per frame
    void Update()
    {

    }

    void OnDisable()
    {

    }

    void authenticationSucceededEvent(string param)
    {
        isSignG = true;
    }

    private void HandleAuthenticationFailedEvent(string param)
    {
        Debug.Log("Sign in failed GPG");
        isSignG = false;
    }


    /// <summary>
    /// Each threshold is checked on its own, so one call can unlock several achievements. For
    /// example, 32 unlocked levels meets 5, 15, 25, 30, 6, 21 and 31, unlocking every one of ACH_1
    /// to ACH_8 except ACH_5. Achievements already unlocked are requested again on each call.
    /// </summary>
    public static void CheckAchievments()
    {



        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= 5)
        {
            PlayGameServices.unlockAchievement(ACH_1);
        }
        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= 15)
        {
            PlayGameServices.unlockAchievement(ACH_2);
        }
        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= 25)
        {
            PlayGameServices.unlockAchievement(ACH_3);
        }
        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= 30)
        {
            PlayGameServices.unlockAchievement(ACH_4);
        }
        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= 35)
        {
            PlayGameServices.unlockAchievement(ACH_5);
        }
        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= 6)
        {
            PlayGameServices.unlockAchievement(ACH_6);
        }
        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= 21)
        {
            PlayGameServices.unlockAchievement(ACH_7);
        }
        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= 31)
        {
            PlayGameServices.unlockAchievement(ACH_8);
        }


        if (PlayerPrefs.GetInt(GlobalVariables.sTotalStarsGained) >= 10)
        {
            PlayGameServices.unlockAchievement(ACH_9);
        }
        if (PlayerPrefs.GetInt(GlobalVariables.sTotalStarsGained) >= 50)
        {
            PlayGameServices.unlockAchievement(ACH_10);
        }
        if (PlayerPrefs.GetInt(GlobalVariables.sTotalStarsGained) >= 80)
        {
            PlayGameServices.unlockAchievement(ACH_11);
        }

        // Experience comes from GamePlayManager rather than from PlayerPrefs.
        if (GamePlayManager.GainedXp >= 1000)
        {
            PlayGameServices.unlockAchievement(ACH_12);
        }
        if (GamePlayManager.GainedXp >= 5000)
        {
            PlayGameServices.unlockAchievement(ACH_13);
        }
        if (GamePlayManager.GainedXp >= 10000)
        {
            PlayGameServices.unlockAchievement(ACH_14);
        }


        if (PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked) >= 10)
        {
            PlayGameServices.unlockAchievement(ACH_15);
        }

        
    }
    public static void checkResqueAndBlockersAchievements()
    {
    }


    public static void ShowSavedGames()
    {
        PlayGameServices.showSnapshotList();
    }

    /// <summary>
    /// Builds an underscore-separated string of unlocked levels, coins, unlocked trains and
    /// per-level stars, then saves it as UTF-8 bytes to the snapshot named SavedGame.
    /// </summary>
    public static void SaveMyDataSavedGames()
    {
        string _Starsgained = string.Empty;

        // Appends each level's star count as digits with no separator, for indices 0 up to the
        // unlocked count minus one. For example, three levels with 3, 2 and 1 stars give 321.
        for (int i = 0; i < PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels); i++)
        {
            _Starsgained += PlayerPrefs.GetInt(GlobalVariables.sStarsGainedInEachLevel + (i.ToString()));
        }

        // Here a missing key reads as 1, while the loop above reads it as 0. With no saved
        // progress, the string is therefore 1_1_1_ with nothing after it.
        string _ToSaveString = PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels, 1) + "_" + PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable, 1) +
            "_" + PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked, 1) + "_" + _Starsgained;

        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(_ToSaveString);
        PlayGameServices.saveSnapshot("SavedGame", bytes);

    }
}
