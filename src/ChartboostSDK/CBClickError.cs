namespace ChartboostSDK
{
	//The types of errors that can be returned when attempting to open a link via <c>Chartboost.openURL(string uri)</c>.
	public enum CBClickError {

		//Indicates that the URI was not valid.
		UriInvalid = 0,
		//Indicates that the URI cound not be handled by iOS.
		UriUnrecognized = 1,
		//Indicates that the user did not pass age verification when opening a URI behind an age gate.
		AgeGateFailure = 2,
		//Indicates that there was an internal error handling the click.
		Internal = 3
	}
}
