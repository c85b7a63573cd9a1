/// <summary>
/// Names of features that the FeatureLocker unlocks.
/// </summary>
public static class Featurelocked
{
	public const string ADS = "ADS";
}
