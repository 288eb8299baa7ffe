/*
 * Starts Unity Ads in test mode, then polls once per frame until an ad is ready and shows it. This
 * happens at start and again on each BtnShow call.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour
{

    void Start()
    {
        Advertisement.Initialize("UNITY_ADS_GAME_ID", true);
        StartCoroutine(ShowAdWhenReady());
    }

    public void BtnShow()   {       StartCoroutine(ShowAdWhenReady());    }

    IEnumerator ShowAdWhenReady()
    {

        while (!Advertisement.IsReady())
        {
            yield return null;
        }
        Advertisement.Show();
    }
}
