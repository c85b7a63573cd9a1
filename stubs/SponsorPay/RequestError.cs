// Stand-in for SponsorPay's RequestError: the error type of an offer request; none is made here.
namespace SponsorPay
{
    public class RequestError
    {
    }
}
