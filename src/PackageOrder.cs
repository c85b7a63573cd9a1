/// <summary>
/// Package sort order, either default or by price, numbered from zero.
/// </summary>
public enum PackageOrder 
{
	DEFAULT = 0,
	PRICE = 1
}
