using System;

//Delegate that is implemented to receive errors from a request.
namespace SponsorPay
{
/// <summary>
/// The handler returns void, so it cannot tell the sender the error was handled.
/// </summary>
public delegate void ErrorHandler(RequestError error);
}
