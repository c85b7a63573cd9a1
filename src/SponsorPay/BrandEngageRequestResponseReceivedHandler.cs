using System;

//Delegate that is implemented to handle receiving the response to the brand engage disk request.
namespace SponsorPay
{
/// <summary>
/// offersAvailable is a plain bool, with no count of the offers found.
/// </summary>
public delegate void BrandEngageRequestResponseReceivedHandler(bool offersAvailable);
}
