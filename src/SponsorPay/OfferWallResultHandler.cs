using System;

//Delegate that is triggered after the Offer Wall view disappears.
namespace SponsorPay
{
/// <summary>
/// Same string-message shape as BrandEngageResultHandler, with no status code.
/// </summary>
public delegate void OfferWallResultHandler(string message);
}
