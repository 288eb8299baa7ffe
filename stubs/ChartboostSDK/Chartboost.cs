// Stand-in for the Chartboost ads SDK: ads are printed, and a rewarded video is watched to its
// end at once, raising didCompleteRewardedVideo.
using System;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public override string ToString() => name;
	}

	public class CBMediation
	{
		public static readonly CBMediation AdMob = new CBMediation();
	}

	public static class Chartboost
	{
		/// <summary>The reward the stand-in grants for a watched video.</summary>
		const int videoReward = 1;
		static bool autoCache, mediated;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		public static void setAutoCacheAds(bool autoCacheAds) => autoCache = autoCacheAds;
		public static void setMediation(CBMediation mediator, string version) => mediated = mediator != null;
		public static bool isInitialized() => autoCache || mediated;

		public static void showInterstitial(CBLocation location) => Debug.Log("Chartboost: interstitial at " + location);

		public static void showRewardedVideo(CBLocation location)
		{
			Debug.Log("Chartboost: rewarded video at " + location + " watched");
			didCompleteRewardedVideo?.Invoke(location, videoReward);
		}

		internal static void Reset() { autoCache = mediated = false; didCompleteRewardedVideo = null; }
	}
}
