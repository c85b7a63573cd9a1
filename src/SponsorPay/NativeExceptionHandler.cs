//Represents a delegate for Out Of Credits Flow events that come from native code.
namespace SponsorPay
{
/// <summary>
/// The failure arrives only as a message string, without any numeric code.
/// </summary>
public delegate void NativeExceptionHandler(string message);
}
