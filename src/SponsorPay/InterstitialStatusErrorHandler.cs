//Represents a delegate for Out Of Credits Flow events that come from native code.
namespace SponsorPay
{
/// <summary>
/// Error arrives as message text. Close reasons use InterstitialStatusCloseHandler instead.
/// </summary>
public delegate void InterstitialStatusErrorHandler(string message);
}
