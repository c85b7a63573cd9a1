using System;

//Delegate that is implemented to handle receiving the response to the check interstitial request.
namespace SponsorPay
{
	/// <summary>
	/// Same bool shape as BrandEngageRequestResponseReceivedHandler, with no offer count.
	/// </summary>
	public delegate void InterstitialRequestResponseReceivedHandler(bool offersAvailable);

}
