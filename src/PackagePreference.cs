/// <summary>
/// Package preference with a single value, LAST_PURCHASE, equal to zero.
/// </summary>
public enum PackagePreference
{
	LAST_PURCHASE = 0
}
