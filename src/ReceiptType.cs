/// <summary>
/// Receipt origin: purchase, award, or gift, with values zero to two.
/// </summary>
public enum ReceiptType
{
	PURCHASE = 0,
	AWARD = 1,
	GIFT = 2
}
