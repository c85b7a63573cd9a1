/// <summary>
/// Fill in each one with a corresponding advertising network
/// </summary>
public enum AdNetwork
{
    /// <summary>
    /// No_Ads is 0, so a default-initialized value means no network.
    /// </summary>
    No_Ads = 0,
	Chartboost = 1,
	Applovin = 2
}
