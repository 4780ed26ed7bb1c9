/*
 * Grants Google Play in-app purchases by writing unlock values into PlayerPrefs. Start stores the
 * instance, initializes billing, subscribes handlers to the purchase and inventory events, then
 * queries inventory for four product ids. A successful purchase and a successful inventory query
 * apply the same per-product grants, so owned items are granted again at each launch. A failed
 * purchase leads to another inventory query. Grants write the full totals from GlobalVariables and
 * refresh the level or train selection screens.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;
using System.Linq;

public class AndroidInApps : MonoBehaviour
{

    /// <summary>
    /// Assigned in Start to whichever instance started most recently.
    /// </summary>
    public static AndroidInApps obj;

    // Use this for initialization
    void Start()
    {
        obj = this;

        string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
        GoogleIAB.init(key);
        // Subscribing before the queryInventory call below means its result reaches
        // queryInventorySucceededEvent.
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;

        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        // The same four ids are repeated in purchaseFailedEvent and in both grant handlers, so a
        // new product has to be added in each place.
        string[] skus = new string[] { "com.russian.train.sim.noads", "com.russian.train.sim.unlocklevels", "com.russian.train.sim.unlocktrains", "com.russian.train.sim.unlockall" };

        GoogleIAB.queryInventory(skus);
    }

    /// <summary>
    /// Each id is tested in its own if block, so only the matching block runs and an unknown id
    /// changes nothing. The level screen is refreshed only when LevelSelection is the loaded scene.
    /// </summary>
    private void purchaseSucceededEvent(GooglePurchase purchase)
    {
        if (purchase.productId == "com.russian.train.sim.noads")
        {
            PlayerPrefs.SetInt("NoAdsBuy", 1);
        }
        if (purchase.productId == "com.russian.train.sim.unlocklevels")
        {
            PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, GlobalVariables.iTotalLevels);
            if (Application.loadedLevelName == "LevelSelection")
            {
                LevelSelectionHandler.Instance.SetLockForImages();
            }
        }
        if (purchase.productId == "com.russian.train.sim.unlocktrains")
        {
            PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, GlobalVariables.iTotalTrainsAvalaiable);
            TrainSelectionHandler.Instance.UnlockAllTrains();

        }
        // Unlock-all applies the level grant and the train grant together.
        if(purchase.productId == "com.russian.train.sim.unlockall")
        {
            PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, GlobalVariables.iTotalLevels);
            PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, GlobalVariables.iTotalTrainsAvalaiable);
            TrainSelectionHandler.Instance.UnlockAllTrains();
            if (Application.loadedLevelName == "LevelSelection")
            {
                LevelSelectionHandler.Instance.SetLockForImages();
            }

        }
    }


    /// <summary>
    /// Ignores error and errorcode and queries inventory again, so a purchase the store still lists
    /// as owned is granted through queryInventorySucceededEvent.
    /// </summary>
    private void purchaseFailedEvent(string error, int errorcode)
    {


        string[] skus = new string[] { "com.russian.train.sim.noads", "com.russian.train.sim.unlocklevels", "com.russian.train.sim.unlocktrains", "com.russian.train.sim.unlockall"};

        GoogleIAB.queryInventory(skus);
    }

    /// <summary>
    /// A failed query leaves PlayerPrefs untouched, so grants already written stay in place.
    /// </summary>
    private void queryInventoryFailedEvent(string error)
    {
    }

    /// <summary>
    /// Restores grants from the purchases list; skus is only logged. Each grant writes a fixed
    /// total rather than adding to one, so running this on every launch gives the same stored
    /// values.
    /// </summary>
    private void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);

        foreach (GooglePurchase p in purchases)
        {

            if (p.productId == "com.russian.train.sim.noads")
            {
                PlayerPrefs.SetInt("NoAdsBuy", 1);
            }
            if (p.productId == "com.russian.train.sim.unlocklevels")
            {
                PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, GlobalVariables.iTotalLevels);
                if (Application.loadedLevelName == "LevelSelection")
                {
                    LevelSelectionHandler.Instance.SetLockForImages();
                }
            }
            if (p.productId == "com.russian.train.sim.unlocktrains")
            {
                PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, GlobalVariables.iTotalTrainsAvalaiable);
                TrainSelectionHandler.Instance.UnlockAllTrains();

            }
            if (p.productId == "com.russian.train.sim.unlockall")
            {
                PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, GlobalVariables.iTotalLevels);
                PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, GlobalVariables.iTotalTrainsAvalaiable);
                TrainSelectionHandler.Instance.UnlockAllTrains();
                if (Application.loadedLevelName == "LevelSelection")
                {
                    LevelSelectionHandler.Instance.SetLockForImages();
                }

            }
        }

    }
}
