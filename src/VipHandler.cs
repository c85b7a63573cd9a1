/*
 * Applies the VIP loyalty program to purchases: it turns a sale price into VIP points, grants
 * extra credits by tier, and reads tier benefits from the VipEconomy table. A player's level is
 * the number of table rows whose req_points the player's total meets. Any non-negative total is
 * therefore at least level 1, and the benefits for level L come from row L - 1. ProcessPurchase is
 * the path that changes state: it rewards credits, records VIP details on the purchase and adds
 * points to App.Player, while the Hypothesize methods run the same point math without changing
 * anything. A separate dollar-based table and level lookup sit alongside, and Instance creates a
 * persistent component on demand.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class VipHandler : DefaultHandler {
	public const bool isEnabled = true;
	/// <summary>
	/// Purchases whose type is not in this list get no VIP credits or points from ProcessPurchase.
	/// </summary>
	public static List<Consumable> AcceptedVipPurchaseTypes = new List<Consumable>{ Consumable.credits, Consumable.keys, Consumable.eggs, Consumable.powerups, Consumable.sale, Consumable.subscription, Consumable.special, Consumable.bundles};
	
	public int TotalPlayerPoints
	{
		// All lookups that take the default -1 read this total, and ProcessPurchase is what raises
		// it.
		get{ return App.Player.VipPonts;}
	}

	/// <summary>
	/// Both the credit bonus and the VIP percent bonus use the level before this purchase's points
	/// are added, so a purchase that crosses a threshold still earns the old tier's rates. Example
	/// for a level-2 player after a first purchase (row 1: purchase_pct 10, vip_pct 5) buying 100
	/// credits at 4.99: 10 extra credits, and 455 + (int)(0.05 * 455) = 455 + 22 = 477 points.
	/// </summary>
	public void ProcessPurchase(ref PurchaseModel currentPurchase) {
		if (!AcceptedVipPurchaseTypes.Contains(currentPurchase.PurchaseType))
			return;
		// On a first purchase (TotalPurchase <= 0) the bonus is double the credits, so 100 credits
		// give 200 extra.
		decimal extraCreddits = GetAdditionalAmountByAmount(currentPurchase.Credits);
		RewardPlayer(Consumable.credits, extraCreddits);
		
		
		int vipPoints = CalculateVIPPointsFromPrice(currentPurchase.SalePrice);
		// The cast truncates toward zero and drops any fraction of a point.
		int vipEarned = (int)(GetVIPPercentBonus()*vipPoints);
		int totalVIPPoints = vipPoints + vipEarned;
		
		// Records the level from before the points below are added.
		currentPurchase.VipLevel = GetVIPLevel();
		currentPurchase.VipContribution = totalVIPPoints;
		currentPurchase.VipApplied = true;
		currentPurchase.VipAddedCredits = extraCreddits;
		
		// This is the only step that changes points; the higher level then shows up in later
		// GetVIPLevel calls.
		App.Player.VipPonts += totalVIPPoints;
	}
	
	/// <summary>
	/// Same point math as ProcessPurchase, with the bonus at the current level and no side effects.
	/// It returns the player's total after the purchase, not the gain.
	/// </summary>
	public int HypothesizeTotalVIPPointsFromPurchase(PurchaseModel hypotheticalPurchase) {
		int vipPoints = CalculateVIPPointsFromPrice(hypotheticalPurchase.SalePrice);
		int vipEarned = (int)(GetVIPPercentBonus()*vipPoints);
		int vipTotal = vipPoints + vipEarned;
		
		return this.TotalPlayerPoints + vipTotal;
	}

	/// <summary>
	/// Example: a level-1 player with 700 points previews a 0.99 purchase, which adds 90 points
	/// with no bonus. The total becomes 790, which gives level 2.
	/// </summary>
	public int HypothesizeVIPLevelFromPurchase(PurchaseModel hypotheticalPurchase) {
		int totalPlayerPoints = HypothesizeTotalVIPPointsFromPurchase(hypotheticalPurchase);
		int newLevel = GetVIPLevel(totalPlayerPoints);
		return newLevel;
	}

	#region VIP_Level_Info
	/// <summary>
	/// Level 0, which only a negative total produces, gives 0. Otherwise it reads row level - 1, so
	/// level 6 reads row 5, vip_pct 25, and returns 0.25.
	/// </summary>
	public float GetVIPPercentBonus() { // Example: 0.15f for a 15% "bonus"
		int vipLevel = GetVIPLevel();
		vipLevel --;
		int bonusPct = (vipLevel >= 0)? GetVIPConfiguration()[vipLevel]["vip_pct"] : 0;
		return (float)bonusPct/100f;
	}

	/// <summary>
	/// Width of a level's points band: req_points of row level minus that of row level - 1. Level L
	/// is reached at row L - 1's threshold, so this is the span from reaching L to reaching L + 1.
	/// Example for level 3: 4450 - 2350 = 2100. At the top level both reads give the last
	/// threshold, so the result is 0.
	/// </summary>
	public int GetTotalPointsToEarnThisLevel (int level = -1) {
		if(level == -1) { level = GetVIPLevel(); }
		int _reqPoints = GetRequiredPointsByIndex(level);
		int _reqPointsPrevLevel = level > 0 ? GetRequiredPointsByIndex(level - 1) : 0;
		int _totalToEarn = _reqPoints - _reqPointsPrevLevel;
		return _totalToEarn;
	}

	/// <summary>
	/// The first bound the price does not exceed wins, so 4.50 gives 455, zero or negative prices
	/// give 90, and anything above 999.99 is capped at 93000. The tiers work out to roughly 91 to
	/// 93 points per unit of price.
	/// </summary>
	public int CalculateVIPPointsFromPrice(float price) {
		if (price <= 0.99f) return 90;
		if (price <= 1.99f) return 180;
		if (price <= 2.99f) return 272;
		if (price <= 3.99f) return 363;
		if (price <= 4.99f) return 455;
		if (price <= 5.99f) return 546;
		if (price <= 6.99f) return 638;
		if (price <= 7.99f) return 730;
		if (price <= 8.99f) return 822;
		if (price <= 9.99f) return 915;
		if (price <= 14.99f) return 1376;
		if (price <= 19.99f) return 1840;
		if (price <= 29.99f) return 2762;
		if (price <= 39.99f) return 3685;
		if (price <= 49.99f) return 4610;
		if (price <= 59.99f) return 5533;
		if (price <= 69.99f) return 6456;
		if (price <= 79.99f) return 7379;
		if (price <= 99.99f) return 9225;
		if (price <= 199.99f) return 18500;
		if (price <= 499.99f) return 46400;
		if (price <= 999.99f) return 93000;
		return 93000;
	}

	/// <summary>
	/// The extra amount is the amount times the tier's purchase fraction, so 500 at a 30% tier
	/// gives 150. Passing false skips the first-purchase doubling.
	/// </summary>
	public decimal GetAdditionalAmountByAmount(decimal amount, bool considerFirstPurchase = true) {
        if(considerFirstPurchase) {
            return amount * (decimal)GetPurchasePercentByLevel();
        } else {
            return amount * (decimal)GetPurchasePercentWithoutFirst();
        }
	}

	/// <summary>
	/// The first-purchase check ignores the level, even one passed in explicitly.
	/// </summary>
	public float GetPurchasePercentByLevel(int level = -1) {
		// If user wasn't purchased before, VIP level shows the PERCENT OF FIRST PURCHASE
		if(App.Player.TotalPurchase <= 0f){
            // Return, for example, 200% of extra credits on a first purchase
			return 2f;
		}

        return GetPurchasePercentWithoutFirst(level);
	}
    /// <summary>
    /// Reads purchase_pct of row level - 1 as a fraction, so level 11 reads row 10 (100) and
    /// returns 1.0. A level of 0 or below returns 0, and the level must not exceed the row count,
    /// 25.
    /// </summary>
    public float GetPurchasePercentWithoutFirst(int level = -1) {
	    int rewardLevel;
		if(level == -1) { level = GetVIPLevel(); }
		rewardLevel = (level - 1);
		int percentByLevel = rewardLevel >= 0 ? GetVIPConfiguration()[rewardLevel]["purchase_pct"] : 0;
		return percentByLevel/100f;
	}
	/// <summary>
	/// Same row level - 1 indexing as GetPurchasePercentWithoutFirst, but reading login_pct, so
	/// level 2 returns 0.1.
	/// </summary>
	public float GetLoginBonusPercentByLevel (int cardLevel = -1) {
		if(cardLevel == -1) { cardLevel = GetVIPLevel(); }
		cardLevel = (cardLevel - 1);
		int percentByLevel = cardLevel >= 0 ? GetVIPConfiguration()[cardLevel]["login_pct"] : 0;
		return percentByLevel/100f;
	}
	/// <summary>
	/// Same value as GetVIPPercentBonus, but it also accepts an explicit level.
	/// </summary>
	public float GetVipPercentByLevel (int cardLevel = -1) {
		if(cardLevel == -1) { cardLevel = GetVIPLevel(); }
		cardLevel = (cardLevel - 1);
		int percentByLevel = cardLevel >= 0 ? GetVIPConfiguration()[cardLevel]["vip_pct"] : 0;
		return percentByLevel/100f;
	}
	/// <summary>
	/// Returns the raw club_points value, not a fraction: level 1 gives 0 and level 2 gives 10.
	/// </summary>
	public int GetClubPointsByLevel (int level = -1) {
		if(level == -1) { level = GetVIPLevel(); }
		level = (level - 1);
		int clubPointsByLevel = level >= 0 ? GetVIPConfiguration()[level]["club_points"] : 0;
		return clubPointsByLevel;
	}

	/// <summary>
	/// Fraction of the current band that has been earned. Example: 3000 points is level 3, 3000 -
	/// 2350 = 650 of 2100, about 0.31. IsMaxLevel and the numerator always use the player's own
	/// points, so only the denominator follows the level argument.
	/// </summary>
	public float GetLevelProgressPercent(int level = -1) {
        if(level == -1) { level = GetVIPLevel(); }
        // At the top level the band width is 0, so this returns full progress instead of dividing.
        if(IsMaxLevel()) { return 1f; }
		float earnedThisLevel = (float)GetPointsEarnedThisLevel();
		float totalPointsToEarnThisLevel = (float)GetTotalPointsToEarnThisLevel(level);
		float _progress = earnedThisLevel / totalPointsToEarnThisLevel;
		return _progress;
	}
    /// <summary>
    /// Points above the threshold that opened the current level. Mathf.Max holds it at 0 when a
    /// negative total gives level 0.
    /// </summary>
    public int GetPointsEarnedThisLevel(int totalPlayerPoints = -1) {
        if(totalPlayerPoints == -1) { totalPlayerPoints = this.TotalPlayerPoints; }
        int _level = GetVIPLevel(totalPlayerPoints);
        int _reqPointsPrevLevel = _level > 0 ? GetRequiredPointsByIndex(_level - 1) : 0;
        int _pointsEarned = Mathf.Max(totalPlayerPoints - _reqPointsPrevLevel, 0);
        return _pointsEarned;
    }

	/// <summary>
	/// The level equals the row count only when every threshold is met, including the last one,
	/// 2511200.
	/// </summary>
	public bool IsMaxLevel() {
		return (GetVIPLevel() >= GetMaxVIPLevel());
	}

	/// <summary>
	/// Each met row adds one level, so the highest level is the row count, 25.
	/// </summary>
	public int GetMaxVIPLevel() {
		return GetVIPConfiguration().Count;
	}

	#endregion

    #region old vip

    /// <summary>
    /// Earlier dollar-based level rule. It adds 1.99 when the player_got_free_item pref is
    /// positive, rounds up to whole dollars, and counts old-table rows whose dollars_required is
    /// met. Example: 14.10 + 1.99 = 16.09, rounded up to 17, meets 15 but not 40, so the level is
    /// 1. No row has a zero threshold, so totals under 15 give level 0.
    /// </summary>
    public static int GetVIPLevelOld(float playerTotalPurchased) {
		float greatestPackCredits = PlayerPrefs.GetInt("player_got_free_item", 0) > 0 ? 1.99f : 0f;
		float finalTotal = playerTotalPurchased + greatestPackCredits;
        int finallCeiledValue = (int)Mathf.Ceil(finalTotal);
        int vipLevel = 0;
        foreach(Dictionary<string, int> vipLevelValues in GetOldVipValues()) {
                if(finallCeiledValue >= vipLevelValues["dollars_required"]) {
                    vipLevel++;
                } else {
                    break;
                }
            }
        return vipLevel;
	}

	#endregion

	#region GetConfig
	/// <summary>
	/// Counts rows from the top and stops at the first unmet req_points, which depends on the
	/// thresholds rising. For example, 5000 meets 0, 750, 2350 and 4450, so the level is 4. Only -1
	/// selects the player's own points; any other negative value is used as given and yields level
	/// 0.
	/// </summary>
	public int GetVIPLevel(int fromPoints = -1) {
		int vipPointsFromApp = (fromPoints == -1) ? this.TotalPlayerPoints : fromPoints;
		int vipLevel = 0;
		foreach(Dictionary<string, int> vipLevelValues in GetVIPConfiguration())
		{
			if(vipPointsFromApp >= vipLevelValues["req_points"])
			{
				vipLevel++;
			}else{
				break;
			}
		}
		return vipLevel;
	}

	public static List<Dictionary<string, int>>  GetVIPConfiguration() {
		return VipEconomy.GetVipConfiguration();
	}

	/// <summary>
	/// These index getters read row index directly, with no level - 1 shift, so index 0 is the
	/// all-zero row.
	/// </summary>
	public int GetClubPointsByIndex(int index) {
		return GetVIPConfiguration()[index]["club_points"];
	}

	public int GetVIPPurchasePercentByIndex(int index) {
		return GetVIPConfiguration()[index]["purchase_pct"];
	}

	public int GetLoginBonusPercentByIndex(int index) {
		return GetVIPConfiguration()[index]["login_pct"];
	}

	public int GetVipPercentByIndex(int index) {
		return GetVIPConfiguration()[index]["vip_pct"];
	}

	/// <summary>
	/// An index past the last row returns the top threshold, which keeps
	/// GetTotalPointsToEarnThisLevel in range at the top level.
	/// </summary>
	public int GetRequiredPointsByIndex(int index) {
		if(index >= GetVIPConfiguration().Count) {
			return GetMaxRequiredPoints();
		}
		return GetVIPConfiguration()[index]["req_points"];
	}

	/// <summary>
	/// Returns the top threshold, 2511200, which is met only at the last level.
	/// </summary>
	public int GetMaxRequiredPoints() {
		return GetVIPConfiguration()[GetVIPConfiguration().Count-1]["req_points"];	
	}

	/// <summary>
	/// Returns the last row's purchase_pct, 400.
	/// </summary>
	public int GetMaxBonus() {
		return GetVIPConfiguration()[GetVIPConfiguration().Count-1]["purchase_pct"];	
	}

	public int GetMaxClubPoints() {
		return GetVIPConfiguration()[GetVIPConfiguration().Count-1]["club_points"];	
	}

	/// <summary>
	/// Reads the second-to-last row, 1511200 points. GetMaxBonusAchievable and
	/// GetMaxClubPointsAchievable read the same row, giving 350 and 725.
	/// </summary>
	public int GetMaxAmountAchievable() {
		return GetVIPConfiguration()[GetVIPConfiguration().Count-2]["req_points"];	
	}

	public int GetMaxBonusAchievable() {
		return GetVIPConfiguration()[GetVIPConfiguration().Count-2]["purchase_pct"];	
	}

	public int GetMaxClubPointsAchievable() {
		return GetVIPConfiguration()[GetVIPConfiguration().Count-2]["club_points"];
	}

    #endregion
	
	/// <summary>
	/// Dollar-based table that GetVIPLevelOld reads through GetOldVipValues. It has 25 rows, each
	/// with a dollar threshold, a COUPON_BONUS value and club points, with thresholds rising from
	/// 15.
	/// </summary>
	private static List<Dictionary<string,int>> oldVIPBonuses = new List<Dictionary<string, int>>{
        new Dictionary<string, int>{
			{"dollars_required", 15},
			{COUPON_BONUS, 20},
			{"club_points", 10}
		},
		new Dictionary<string, int>{
            {"dollars_required", 40},
			{COUPON_BONUS, 30},
			{"club_points", 15}
		},
		new Dictionary<string, int>{
            {"dollars_required", 65},
			{COUPON_BONUS, 40},
			{"club_points", 20}
		},
		new Dictionary<string, int>{
            {"dollars_required", 100},
			{COUPON_BONUS, 50},
			{"club_points", 25}
		},
		new Dictionary<string, int>{
            {"dollars_required", 135},
			{COUPON_BONUS, 55},
			{"club_points", 35}
		},
		new Dictionary<string, int>{
            {"dollars_required", 185},
			{COUPON_BONUS, 60},
			{"club_points", 45}
		},
		new Dictionary<string, int>{
            {"dollars_required", 250},
			{COUPON_BONUS, 65},
			{"club_points", 55}
		},
		new Dictionary<string, int>{
            {"dollars_required", 325},
			{COUPON_BONUS, 70},
			{"club_points", 65}
		},
		new Dictionary<string, int>{
            {"dollars_required", 400},
			{COUPON_BONUS, 80},
			{"club_points", 75}
		},
		new Dictionary<string, int>{
            {"dollars_required", 500},
			{COUPON_BONUS, 90},
			{"club_points", 100}
		},
		new Dictionary<string, int>{
            {"dollars_required", 600},
			{COUPON_BONUS, 100},
			{"club_points", 125}
		},
		new Dictionary<string, int>{
            {"dollars_required", 700},
			{COUPON_BONUS, 110},
			{"club_points", 150}
		},
		new Dictionary<string, int>{
            {"dollars_required", 800},
			{COUPON_BONUS, 120},
			{"club_points", 175}
		},
		new Dictionary<string, int>{
            {"dollars_required", 900},
			{COUPON_BONUS, 130},
			{"club_points", 200}
		},
		new Dictionary<string, int>{
            {"dollars_required", 1000},
			{COUPON_BONUS, 140},
			{"club_points", 225}
		},
		new Dictionary<string, int>{
            {"dollars_required", 1250},
			{COUPON_BONUS, 160},
			{"club_points", 275}
		},
		new Dictionary<string, int>{
            {"dollars_required", 1500},
			{COUPON_BONUS, 180},
			{"club_points", 325}
		},
		new Dictionary<string, int>{
            {"dollars_required", 1750},
			{COUPON_BONUS, 200},
			{"club_points", 375}
		},
		new Dictionary<string, int>{
            {"dollars_required", 2000},
			{COUPON_BONUS, 220},
			{"club_points", 425}
		},
		new Dictionary<string, int>{
            {"dollars_required", 2500},
			{COUPON_BONUS, 250},
			{"club_points", 500}
		},
		new Dictionary<string, int>{
            {"dollars_required", 3000},
			{COUPON_BONUS, 300},
			{"club_points", 575}
		},
		new Dictionary<string, int>{
            {"dollars_required", 3500},
			{COUPON_BONUS, 350},
			{"club_points", 650}
		},
		new Dictionary<string, int>{
            {"dollars_required", 4000},
			{COUPON_BONUS, 400},
			{"club_points", 725}
		},
		new Dictionary<string, int>{
            {"dollars_required", 4500},
			{COUPON_BONUS, 450},
			{"club_points", 800}
		},
		new Dictionary<string, int>{
            {"dollars_required", 5500},
			{COUPON_BONUS, 500},
			{"club_points", 1000}
		}
	};

	public static List<Dictionary<string, int>> GetOldVipValues() {
		return oldVIPBonuses;
	}

	#region MonoBehaviour
	/// <summary>
	/// Only the Instance getter sets this; Awake does not, so a VipHandler placed by other means is
	/// not returned by Instance.
	/// </summary>
	private static VipHandler _instance;
	/// <summary>
	/// Keeps the handler's GameObject alive across scene loads.
	/// </summary>
	void Awake() {
		GameObject.DontDestroyOnLoad (this.gameObject);
	}
	public static VipHandler Instance {
		get{
			if(_instance == null){
				// Created on first access; AddComponent runs Awake, which makes the new object
				// persistent.
				GameObject go = new GameObject("VipHandler (self-instantiated & persistent)");
				_instance = go.AddComponent<VipHandler>();
			}
			return _instance;
		}
	}
	#endregion

}
