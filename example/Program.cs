// Does Unity's part: loads the level, creates the game objects with their scripts and lets them start.
using UnityEngine;

// A returning player's progress, as PlayerPrefs on the device would hold it.
PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, 6);
PlayerPrefs.SetInt(GlobalVariables.sTotalStarsGained, 12);
PlayerPrefs.SetInt(GlobalVariables.sTotalCoinsAvaliable, 250);
for (int i = 0; i < 6; i++)
{
    // Keys are the prefix plus a 0-based index, StarsGainedInLevel0 to StarsGainedInLevel5, and
    // six levels at 2 stars match the total of 12.
    PlayerPrefs.SetInt(GlobalVariables.sStarsGainedInEachLevel + i, 2);
}

Application.LoadLevel("LevelSelection");
// With 6 levels unlocked, SetLockForImages keeps only LevelLock7 and LevelLock8 shown, since
// indexes 6 and 7 are not below 6.
new GameObject("LevelSelection").AddComponent<LevelSelectionHandler>().levelLockImages = Locks("LevelLock", 8);
new GameObject("TrainSelection").AddComponent<TrainSelectionHandler>().trainLockImages = Locks("TrainLock", 4);
new GameObject("GSConfig").AddComponent<GSConfig>();
new GameObject("InApps").AddComponent<AndroidInApps>();
AsyncLevelLoadingAnim loading = new GameObject("Loading").AddComponent<AsyncLevelLoadingAnim>();
loading.wheel = new GameObject("Wheel");

loading.showme();
Debug.Log("loading wheel shown: " + loading.wheel.activeSelf);
loading.hideme();
Debug.Log("loading wheel shown: " + loading.wheel.activeSelf);

GSConfig.CheckAchievments();
GSConfig.SaveMyDataSavedGames();
GSConfig.ShowSavedGames();

static GameObject[] Locks(string name, int count)
{
    GameObject[] locks = new GameObject[count];
    for (int i = 0; i < count; i++)
    {
        locks[i] = new GameObject(name + (i + 1));
    }
    return locks;
}
