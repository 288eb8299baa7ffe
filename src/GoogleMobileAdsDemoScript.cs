using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    private BannerView bannerView;

    /// <summary>
    /// Loads a standard banner at position with the ad unit id of the platform this is built for.
    /// </summary>
    public void RequestBanner(AdPosition position, string androidAdUnitId, string iosAdUnitId)
    {
#if UNITY_ANDROID
        string adUnitId = androidAdUnitId;
#elif UNITY_IPHONE
        string adUnitId = iosAdUnitId;
#else
        string adUnitId = "unexpected_platform";
#endif
        bannerView = new BannerView(adUnitId, AdSize.Banner, position);
        bannerView.LoadAd(new AdRequest.Builder().Build());
    }
}
