/*
 * Each test builds scene objects through AddComponent, which runs Awake and Start. It then acts as
 * the store or the sign-in service by raising the stub events. Finally it checks PlayerPrefs, lock
 * visibility, unlocked achievements or the saved snapshot.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

// The scripts share static state, as in the engine: every test starts from a new player with nothing bought.
public class GameTests
{
    /// <summary>
    /// Product id whose purchase the tests expect to set NoAdsBuy to 1.
    /// </summary>
    const string NoAds = "com.russian.train.sim.noads";

    /// <summary>
    /// xUnit creates a new instance for each test, so this reset runs before every one.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        GoogleIAB.ownedProducts.Clear();
        PlayGameServices.unlockedAchievements.Clear();
    }

    /// <summary>
    /// The handlers and their lock arrays are in place before AndroidInApps is added, which the
    /// unlock-all check relies on. All three locks start active and are returned for assertions.
    /// </summary>
    static GameObject[] StartLevelSelection()
    {
        Application.LoadLevel("LevelSelection");
        GameObject[] locks = { new GameObject("LevelLock1"), new GameObject("LevelLock2"), new GameObject("TrainLock1") };
        new GameObject("LevelSelection").AddComponent<LevelSelectionHandler>().levelLockImages = locks.Take(2).ToArray();
        new GameObject("TrainSelection").AddComponent<TrainSelectionHandler>().trainLockImages = locks.Skip(2).ToArray();
        new GameObject("InApps").AddComponent<AndroidInApps>();
        return locks;
    }

    [Fact]
    public void StoreStartGivesBackOwnedProductsAndNothingUnpaid()
    {
        GameObject[] locks = StartLevelSelection();
        // With nothing owned, no flag is written and every lock stays visible.
        Assert.Equal(0, PlayerPrefs.GetInt("NoAdsBuy"));
        Assert.Equal(0, PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels));
        Assert.All(locks, l => Assert.True(l.activeSelf));

        // The inventory is read when the scene starts, so the scene is started again; it must
        // grant 35 levels and 10 trains and hide the new locks.
        GoogleIAB.ownedProducts.Add("com.russian.train.sim.unlockall");
        locks = StartLevelSelection();
        Assert.Equal(GlobalVariables.iTotalLevels, PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels));
        Assert.Equal(GlobalVariables.iTotalTrainsAvalaiable, PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked));
        Assert.All(locks, l => Assert.False(l.activeSelf));
    }

    [Fact]
    public void PurchaseReportedByTheStoreIsGranted()
    {
        StartLevelSelection();
        // Raised directly, as the store would report a completed purchase.
        GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = NoAds });
        Assert.Equal(1, PlayerPrefs.GetInt("NoAdsBuy"));
    }

    [Fact]
    public void FailedPurchaseAsksTheStoreAgain()
    {
        StartLevelSelection();
        // The failure event carries only a message and a code, so NoAdsBuy can only be set by a
        // fresh inventory query, which now reports NoAds as owned.
        GoogleIAB.ownedProducts.Add(NoAds);
        GoogleIABManager.purchaseFailedEvent("already owned", 7);
        Assert.Equal(1, PlayerPrefs.GetInt("NoAdsBuy"));
    }

    [Fact]
    public void LoadingWheelShowsAndHides()
    {
        AsyncLevelLoadingAnim loading = new GameObject("Loading").AddComponent<AsyncLevelLoadingAnim>();
        loading.wheel = new GameObject("Wheel");
        // A new GameObject starts active, so hiding it first makes the showme check meaningful.
        loading.wheel.SetActive(false);
        loading.showme();
        Assert.True(loading.wheel.activeSelf);
        loading.hideme();
        Assert.False(loading.wheel.activeSelf);
    }

    [Fact]
    public void CollectedCountsAreStoredWhenMissingAndLoadedWhenStored()
    {
        new GameObject("GSConfig").AddComponent<GSConfig>();
        // Reading an absent key gives an empty array, so 18 zeros here shows that GSConfig stored
        // a fresh array on start.
        Assert.Equal(new int[18], PlayerPrefsX.GetIntArray("objCollectedCount"));

        // Values 1 to 18 are stored first, so the next start must load them rather than overwrite
        // them.
        int[] counts = Enumerable.Range(1, 18).ToArray();
        PlayerPrefsX.SetIntArray("objCollectedCount", counts);
        new GameObject("GSConfig").AddComponent<GSConfig>();
        Assert.Equal(counts, GSConfig.objCollectList);
    }

    [Fact]
    public void SignInFollowsTheService()
    {
        new GameObject("GSConfig").AddComponent<GSConfig>();
        // authenticate raises the success event synchronously, so the flag flips immediately after
        // this failure leaves it false.
        GPGManager.authenticationFailedEvent("cancelled");
        Assert.False(GSConfig.isSignG);
        PlayGameServices.authenticate();
        Assert.True(GSConfig.isSignG);
    }

    [Fact]
    public void AchievementsUnlockExactlyTheConditionsReached()
    {
        // 5 levels, 49 stars, 9 trains and 1000 XP must unlock exactly ACH_1, ACH_9 and ACH_12;
        // strict Equivalent rejects any extra achievement.
        PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, 5);
        PlayerPrefs.SetInt(GlobalVariables.sTotalStarsGained, 49);
        PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, 9);
        GamePlayManager.GainedXp = 1000;
        GSConfig.CheckAchievments();
        Assert.Equivalent(new[] { GSConfig.ACH_1, GSConfig.ACH_9, GSConfig.ACH_12 }, PlayGameServices.unlockedAchievements, true);

        // Raising trains to the full total of 10 must add ACH_15.
        PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, 10);
        GSConfig.CheckAchievments();
        Assert.Contains(GSConfig.ACH_15, PlayGameServices.unlockedAchievements);
    }

    [Fact]
    public void SavedGameHoldsTheProgress()
    {
        PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, 2);
        PlayerPrefs.SetInt(GlobalVariables.sTotalCoinsAvaliable, 300);
        PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, 3);
        PlayerPrefs.SetInt(GlobalVariables.sStarsGainedInEachLevel + "0", 3);
        PlayerPrefs.SetInt(GlobalVariables.sStarsGainedInEachLevel + "1", 2);
        GSConfig.SaveMyDataSavedGames();
        // The snapshot text joins levels, coins and trains with underscores, then appends 32: the
        // star counts 3 and 2 of levels 0 and 1 with no separator.
        Assert.Equal("2_300_3_32", System.Text.Encoding.UTF8.GetString(PlayGameServices.snapshots["SavedGame"]));
    }
}
