/// <summary>
/// A store package: what it grants, its prices, and what VIP adds to it when bought.
/// </summary>
public class PurchaseModel
{
	public string Id;
	public decimal Credits;
	public int Keys;
	public int Eggs;
	public int Powerups;
	public float SalePrice;
	public float FalsePrice;
	public bool IsSale;
	public Consumable PurchaseType;
	public int PurchaseScale;

	public decimal VipAddedCredits;
	public bool VipApplied;
	public int VipContribution;
	public int VipLevel;
}
