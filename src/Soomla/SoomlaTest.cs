/*
 * Builds the Soomla store's catalog from a list of product IDs. The constructor makes one virtual
 * good per ID and stores it in the static goods array, and GetGoods returns that array.
 * Currencies, currency packs and categories are empty, and the version is 0. Every good is sold
 * through the market at 0.99.
 */
using UnityEngine;
using Soomla;
using Soomla.Store;

namespace Soomla

{
    public class SoomlaTest : IStoreAssets
    {
        /// <summary>
        /// Static, so building a new SoomlaTest replaces the goods that every instance returns.
        /// </summary>
        public static VirtualGood[] goods;

        public SoomlaTest(string[] purchases)
        {
            // An empty purchases array gives an empty catalog; a null array throws on Length.
            goods = new VirtualGood[purchases.Length];
            for (int i = 0; i < purchases.Length; i++)
            {
                // This is a substring test, so "remove_ads" anywhere in the ID selects a
                // LifetimeVG. Every other ID gets a SingleUseVG with the same name, description
                // and price.
                if (purchases[i].Contains("remove_ads"))
                {

                    goods[i] = new LifetimeVG(
                             "No Ads",     //project purchase display name
                             "Test purchase of MANAGED item.",  // project purchase description
                             purchases[i], //product id
                             new PurchaseWithMarket(
                                 new MarketItem(
                                     purchases[i],      // id
                                     MarketItem.Consumable.CONSUMABLE,  //consumable type
                                     0.99)	       // market price
                             )
                         );
                }
                else
                {
                   goods[i] = new SingleUseVG(
                            "No Ads",     //project purchase display name
                            "Test purchase of MANAGED item.",  // project purchase description
                            purchases[i], //product id
                            new PurchaseWithMarket(
                                new MarketItem(
                                    purchases[i],      // id
                                    MarketItem.Consumable.CONSUMABLE,  //consumable type
                                    0.99)	       // market price
                            )
                        );
                }
                Debug.Log("purchaseID:" + purchases[i]);
            }
            Debug.Log("Constructor Ends ..!");
            Debug.Log("Soomla Test Num of Purchase items in Goods Array- "+ goods.Length);
        }

        public int GetVersion()
        {
            return 0;
        }

        public VirtualCurrency[] GetCurrencies()
        {
            return new VirtualCurrency[] {
				
			};
        }

        public VirtualCurrencyPack[] GetCurrencyPacks()
        {
            return new VirtualCurrencyPack[] {
				
			};
        }

        public VirtualCategory[] GetCategories()
        {
            return new VirtualCategory[] {
				
			};
        }

        public VirtualGood[] GetGoods()
        {
            Debug.Log("Get Goods call !");
            return goods;
        }
    }
}
