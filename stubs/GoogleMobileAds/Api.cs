// Stand-in for the Google Mobile Ads (AdMob) SDK's API types; a loaded banner is printed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);
		public int Width { get; }
		public int Height { get; }
		public AdSize(int width, int height) { Width = width; Height = height; }
	}

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }

	public class BannerView
	{
		readonly string adUnitId;
		readonly AdSize size;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId; size = adSize; this.position = position;
		}

		/// <summary>
		/// This stub only logs the unit id, size and position, while the real SDK requests an ad
		/// and shows the banner.
		/// </summary>
		public void LoadAd(AdRequest request) =>
			Debug.Log("AdMob: banner " + adUnitId + " " + size.Width + "x" + size.Height + " at " + position);
	}
}
