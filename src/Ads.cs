/*
 * Shows a bottom banner through the sibling GoogleMobileAdsDemoScript unless the "ADS" preference
 * is set, and shows interstitials and rewarded videos through Chartboost. A completed rewarded
 * video adds 20 to the stored "coinsScore" and asks the scene's MainMenuManager to refresh its
 * display.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using ChartboostSDK;

public class Ads : MonoBehaviour
{

    public string mAndroid_banner_id, miOS_banner_id;
    void Start()
    {
        // Any nonzero value skips the banner, such as the 1 that SoomlaFoo stores after the
        // ad-removal purchase; the Chartboost setup below still runs.
        if (PlayerPrefs.GetInt("ADS", 0) == 0)
        {

            GetComponent<GoogleMobileAdsDemoScript>().RequestBanner(AdPosition.Bottom, mAndroid_banner_id, miOS_banner_id);
        }

        Chartboost.setAutoCacheAds(true);
        Chartboost.setMediation(CBMediation.AdMob, "1.0");

        Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
        Chartboost.isInitialized();
    }

    public void ShowInterstitial()
    {
        Chartboost.showInterstitial(CBLocation.Default);
        Debug.Log("Ads");
    }

    public void ShowVideo()
    {
        Chartboost.showRewardedVideo(CBLocation.Default);
        Debug.Log("Video Ad");
    }

    void didCompleteRewardedVideo(CBLocation location, int reward)
    {
        PlayerPrefs.SetInt("coinsScore", PlayerPrefs.GetInt("coinsScore") + 20);
        PlayerPrefs.Save();
        FindObjectOfType<MainMenuManager>().GetAndSetCoinsScore();

    }

    void OnDestroy()
    {
        // Each scene's Ads subscribes in Start, so a destroyed one must not reward the video again.
        Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
    }
}
