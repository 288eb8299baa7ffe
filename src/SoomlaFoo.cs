/*
 * Starts the Soomla store with a catalog built from purchaseIDs and reacts to its purchase events.
 * Index 0 is the ad-removal product, which sets the "ADS" preference that Ads reads. Indexes 1 to
 * 3 add 300, 600 and 900 to "coinsScore" and refresh MainMenuManager. The bought flag stops
 * OnItemPurchased from granting coins again after OnMarketPurchase has granted them, and every
 * event is appended to storeLog.
 */
using UnityEngine;
using Soomla;
using Soomla.Store;

public class SoomlaFoo : MonoBehaviour {
	/// <summary>
	/// Event text is appended here with no separator between entries.
	/// </summary>
	string storeLog = "<nothing>";
    public string[] purchaseIDs;
    /// <summary>
    /// Set when OnMarketPurchase grants coins, and cleared at the end of OnItemPurchased.
    /// </summary>
    bool bought = false;
	void Start () {
        Debug.Log("Initialize Soomla Foo Purchase Items No-"+purchaseIDs.Length);
        // The event handlers are added after Initialize. purchaseIDs needs at least four entries,
        // because both purchase handlers index 0 through 3 for every item.
        SoomlaStore.Initialize(new SoomlaTest(purchaseIDs));
		
        StoreEvents.OnMarketPurchaseStarted += OnMarketPurchaseStarted;
		StoreEvents.OnMarketPurchase += OnMarketPurchase;
		StoreEvents.OnItemPurchaseStarted += OnItemPurchaseStarted;
		StoreEvents.OnItemPurchased += OnItemPurchased;
		StoreEvents.OnUnexpectedErrorInStore += OnUnexpectedErrorInStore;
	}

	void OnDestroy () {
		// The store's events are static, so each scene's SoomlaFoo must not pay a purchase again
		// once it is gone.
		StoreEvents.OnMarketPurchaseStarted -= OnMarketPurchaseStarted;
		StoreEvents.OnMarketPurchase -= OnMarketPurchase;
		StoreEvents.OnItemPurchaseStarted -= OnItemPurchaseStarted;
		StoreEvents.OnItemPurchased -= OnItemPurchased;
		StoreEvents.OnUnexpectedErrorInStore -= OnUnexpectedErrorInStore;
	}

    public void OnMarketPurchaseStarted(PurchasableVirtualItem pvi)
    {
        Debug.Log("OnMarketPurchaseStarted: " + pvi.ItemId);
        storeLog += "OnMarketPurchaseStarted: " + pvi.ItemId;
    }

    public void OnItemPurchaseStarted(PurchasableVirtualItem pvi)
    {
        Debug.Log("OnItemPurchaseStarted: " + pvi.ItemId);
        storeLog += "OnItemPurchaseStarted: " + pvi.ItemId;
    }

    public void OnMarketPurchase(PurchasableVirtualItem pvi, string item, System.Collections.Generic.Dictionary<string, string> parameters)
    {
        Debug.Log("OnMarketPurchase: " + pvi.ItemId);
        // Cleared first, so that after this call bought is true only if this purchase granted
        // coins; the ad-removal branch leaves it false.
        bought = false;
        if (pvi.ItemId == purchaseIDs[0])
        {
            Debug.Log("Test Purchased Successfully !");
            PlayerPrefs.SetInt("ADS", 1);
            PlayerPrefs.Save();
        }
        if (pvi.ItemId == purchaseIDs[1])
        {

            PlayerPrefs.SetInt("coinsScore", PlayerPrefs.GetInt("coinsScore") + 300);
            PlayerPrefs.Save();
            FindObjectOfType<MainMenuManager>().GetAndSetCoinsScore();
            bought = true;
        }
        if (pvi.ItemId == purchaseIDs[2])
        {
            PlayerPrefs.SetInt("coinsScore", PlayerPrefs.GetInt("coinsScore") + 600);
            PlayerPrefs.Save();
            FindObjectOfType<MainMenuManager>().GetAndSetCoinsScore();

            bought = true;
        }
        if (pvi.ItemId == purchaseIDs[3])
        {
            PlayerPrefs.SetInt("coinsScore", PlayerPrefs.GetInt("coinsScore") + 900);
            PlayerPrefs.Save();
            FindObjectOfType<MainMenuManager>().GetAndSetCoinsScore();
            bought = true;
        }
        storeLog += "OnMarketPurchase: " + pvi.ItemId;
    }

    public void OnItemPurchased(PurchasableVirtualItem pvi, string item)
    {
        Debug.Log("OnItemPurchased: " + pvi.ItemId);

        // Not guarded by bought, because writing 1 again changes nothing.
        if (pvi.ItemId == purchaseIDs[0])
        {
            Debug.Log("Test Purchased Successfully !");
            PlayerPrefs.SetInt("ADS", 1);
            PlayerPrefs.Save();
        }
        // If OnMarketPurchase already granted 300 for this item, bought is true and this is
        // skipped; if that call came first with no grant, this grants the 300 itself. For example,
        // coinsScore 50 becomes 350 once, not 650.
        if (pvi.ItemId == purchaseIDs[1] && !bought)
        {
            PlayerPrefs.SetInt("coinsScore", PlayerPrefs.GetInt("coinsScore") + 300);
            PlayerPrefs.Save();
            FindObjectOfType<MainMenuManager>().GetAndSetCoinsScore();
            bought = true;
        }
        if (pvi.ItemId == purchaseIDs[2]&& !bought)
        {
            PlayerPrefs.SetInt("coinsScore", PlayerPrefs.GetInt("coinsScore") + 600);
            PlayerPrefs.Save();
            FindObjectOfType<MainMenuManager>().GetAndSetCoinsScore();

            bought = true;
        }
        if (pvi.ItemId == purchaseIDs[3] && !bought)
        {
            PlayerPrefs.SetInt("coinsScore", PlayerPrefs.GetInt("coinsScore") + 900);
            PlayerPrefs.Save();
            FindObjectOfType<MainMenuManager>().GetAndSetCoinsScore();
            bought = true;
        }
        // Cleared so the next sale starts fresh, whichever handler runs first.
        bought = false;
        storeLog += "OnItemPurchased: " + pvi.ItemId;
    }

    public void OnStoreControllerInitialized()
    {
        Debug.Log("OnStoreControllerInitialized");

        storeLog += "OnStoreControllerInitialized";
    }

    public void OnUnexpectedErrorInStore(string err)
    {
        Debug.Log("OnUnexpectedErrorInStore" + err);
        storeLog += "OnUnexpectedErrorInStore" + err;
    }
}
