using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public interface IBannerClient
    {
        // Event fired when an ad request successfully returns an ad.
        event EventHandler<EventArgs> OnAdLoaded;

        // Event fired when an ad request fails, specifying the error code.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Event fired when an ad opens an overlay that covers the screen.
        event EventHandler<EventArgs> OnAdOpening;

        // Event fired when a user returns to the application from the overlaid
        // view presented when the ad is clicked.
        event EventHandler<EventArgs> OnAdClosed;

        // Event fired when the user is about to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Anchors the banner at one of the AdPosition places.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Places the banner at explicit x, y coordinates instead of an anchor.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        /// <summary>
        /// The outcome comes back through OnAdLoaded or OnAdFailedToLoad, not a return value.
        /// </summary>
        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
