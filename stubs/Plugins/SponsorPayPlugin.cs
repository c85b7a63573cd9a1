// Stand-in for the SponsorPay offer-wall plugin: no offer wall reaches this machine.
public class SponsorPayPlugin
{
	public static bool OffersAvailable = false;
}
