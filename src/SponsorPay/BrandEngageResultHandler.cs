using System;

//Delegate that is triggered after the Brand engage view disappears.
namespace SponsorPay
{
/// <summary>
/// The result is passed as a free-form string, not as an enum.
/// </summary>
public delegate void BrandEngageResultHandler(string message);
}
