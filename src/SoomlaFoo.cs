using UnityEngine;
using Soomla;
using Soomla.Store;

public class SoomlaFoo : MonoBehaviour {
	string s = "<nothing>";
    public string[] purchaseIDs;
    bool buyied = false;
	void Start () {
        Debug.Log("Initialize Soomla Foo Purchase Items No-"+purchaseIDs.Length);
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
        s += "OnMarketPurchaseStarted: " + pvi.ItemId;
    }

    public void OnItemPurchaseStarted(PurchasableVirtualItem pvi)
    {
        Debug.Log("OnItemPurchaseStarted: " + pvi.ItemId);
        s += "OnItemPurchaseStarted: " + pvi.ItemId;
    }

    public void OnMarketPurchase(PurchasableVirtualItem pvi, string item, System.Collections.Generic.Dictionary<string, string> parameters)
    {
        Debug.Log("OnMarketPurchase: " + pvi.ItemId);
        buyied = false;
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
            buyied = true;
        }
        if (pvi.ItemId == purchaseIDs[2])
        {
            PlayerPrefs.SetInt("coinsScore", PlayerPrefs.GetInt("coinsScore") + 600);
            PlayerPrefs.Save();
            FindObjectOfType<MainMenuManager>().GetAndSetCoinsScore();

            buyied = true;
        }
        if (pvi.ItemId == purchaseIDs[3])
        {
            PlayerPrefs.SetInt("coinsScore", PlayerPrefs.GetInt("coinsScore") + 900);
            PlayerPrefs.Save();
            FindObjectOfType<MainMenuManager>().GetAndSetCoinsScore();
            buyied = true;
        }
        s += "OnMarketPurchase: " + pvi.ItemId;
    }

    public void OnItemPurchased(PurchasableVirtualItem pvi, string item)
    {
        Debug.Log("OnItemPurchased: " + pvi.ItemId);

        if (pvi.ItemId == purchaseIDs[0])
        {
            Debug.Log("Test Purchased Successfully !");
            PlayerPrefs.SetInt("ADS", 1);
            PlayerPrefs.Save();
        }
        if (pvi.ItemId == purchaseIDs[1] && !buyied)
        {
            PlayerPrefs.SetInt("coinsScore", PlayerPrefs.GetInt("coinsScore") + 300);
            PlayerPrefs.Save();
            FindObjectOfType<MainMenuManager>().GetAndSetCoinsScore();
            buyied = true;
        }
        if (pvi.ItemId == purchaseIDs[2]&& !buyied)
        {
            PlayerPrefs.SetInt("coinsScore", PlayerPrefs.GetInt("coinsScore") + 600);
            PlayerPrefs.Save();
            FindObjectOfType<MainMenuManager>().GetAndSetCoinsScore();

            buyied = true;
        }
        if (pvi.ItemId == purchaseIDs[3] && !buyied)
        {
            PlayerPrefs.SetInt("coinsScore", PlayerPrefs.GetInt("coinsScore") + 900);
            PlayerPrefs.Save();
            FindObjectOfType<MainMenuManager>().GetAndSetCoinsScore();
            buyied = true;
        }
        buyied = false;
        s += "OnItemPurchased: " + pvi.ItemId;
    }

    public void OnStoreControllerInitialized()
    {
        Debug.Log("OnStoreControllerInitialized");

        s += "OnStoreControllerInitialized";
    }

    public void OnUnexpectedErrorInStore(string err)
    {
        Debug.Log("OnUnexpectedErrorInStore" + err);
        s += "OnUnexpectedErrorInStore" + err;
    }
}
