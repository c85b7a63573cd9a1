//Represents a delegate for Out Of Credits Flow events that come from native code.
namespace SponsorPay
{
/// <summary>
/// Error text only. Availability arrives through the matching response handler instead.
/// </summary>
public delegate void InterstitialRequestErrorReceivedHandler(string message);
}
