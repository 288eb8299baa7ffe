using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public interface IInterstitialClient
    {
        // Event fired when an interstitial ad is received.
        event EventHandler<EventArgs> OnAdLoaded;

        // Event fired when an interstitial ad fails to load, specifying the
        // error code.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Event fired when an interstitial ad is shown, covering the screen.
        event EventHandler<EventArgs> OnAdOpening;

        // Event fired when an interstitial ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Event fired when the user is about to return to the application after
        // clicking an interstitial ad.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creation only sets the ad unit; the ad is fetched by a separate LoadAd call.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        /// <summary>
        /// Lets callers check the ad has arrived before calling ShowInterstitial.
        /// </summary>
        bool IsLoaded();

        void ShowInterstitial();

        /// <summary>
        /// Releases the ad made by CreateInterstitialAd.
        /// </summary>
        void DestroyInterstitial();
    }
}
