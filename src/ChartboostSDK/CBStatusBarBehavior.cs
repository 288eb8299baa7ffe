namespace ChartboostSDK
{
	//This specifies how <c>Chartboost.showInterstitial(string location)</c> interacts with the UIStatusBar.
	public enum CBStatusBarBehavior {

		//The SDK will not modify the UIStatusBar in any way
		Ignore = 0,
		// With this setting, the Chartboost SDK will hide the UIStatusBar if it is not hidden already and the device is being held in landscape. When the ad is closed, the UIStatusBar will return to whatever state it was prior to the SDK being called, regardless of device orientation.
		RespectButtons =1,
		//The SDK disables the buttons and gesture controls on a fullscreen view controller that presents an ad.
		Respect = 2
	}
}
