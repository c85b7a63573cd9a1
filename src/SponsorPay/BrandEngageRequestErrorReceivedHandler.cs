//Represents a delegate for Brand Engage events that come from native code.
namespace SponsorPay
{
/// <summary>
/// Errors arrive as plain text, separate from the response handler's bool.
/// </summary>
public delegate void BrandEngageRequestErrorReceivedHandler(string message);
}
