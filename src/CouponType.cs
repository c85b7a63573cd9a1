/// <summary>
/// Coupon type.
/// NOTE: If updated, make sure the update the server's coupon plugin (List of coupons at /public_html/slots/models/plugin/coupons.php)
/// </summary>
public enum CouponType 
{
	/// <summary>
	/// Values are implicit from 0, so first_time is the default value.
	/// </summary>
	first_time,
	bogo,
	discount,
	bonus,
	special
}
