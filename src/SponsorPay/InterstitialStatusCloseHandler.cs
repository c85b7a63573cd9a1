//Represents a delegate for Out Of Credits Flow events that come from native code.
namespace SponsorPay
{
/// <summary>
/// closeReason is passed as a string, so callers compare text, not enum values.
/// </summary>
public delegate void InterstitialStatusCloseHandler(string closeReason);
}
