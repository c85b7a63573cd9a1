/*
 * Tracks player level progression and the numbers derived from it: available bet sizes, XP needed
 * for the next level, level-up and periodic credit bonuses, and a secret credit bonus fed by a
 * share of each bet. All state is static. initEcon resets it and runs one level-up, and setLevel
 * replays level-ups one at a time from there, so every derived value depends on the sequence of
 * levels gained. Bets come either from the per-level list scaled by the machine price or from a
 * percentage list rebuilt from the player's balance.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

using pririto;

public class Economy
{
	public Economy ()
	{
	}
	/// <summary>
	/// PlayerPrefs key under which the accumulated secret-bonus contribution is stored as a decimal
	/// string.
	/// </summary>
	private static string prefkey = "SecretBonusContrib";

	public static bool initialized = false;
	
	public static int currentLevel = 0;
	public static int xpNeeded = 0;
	public static decimal xpThrottle = .087m;
	
	public static List<int> bets = new List <int>();
	public static List<decimal> percentageBets = new List<decimal>();
	public static int rubyMult = 0;
	
	public static int levelCreditBonus = 0;
	public static int levelCoinBonus = 0;
	public static int levelKeyBonus = 1;
	public static int levelPowerupBonus = 0;
	
	public static int periodicCreditBonus = 100;
	public static int periodicIntervalSeconds = (4*60*60);
	public static int reminderIntervalSeconds = (24*60*60);
	private static decimal secretCreditBonusMin = 0;
	/// <summary>
	/// Level at which the next secret bonus is due; awardSecretCreditBonus marks the level-up that
	/// reached it.
	/// </summary>
	public static int nextSecretCreditBonusLevel = 0;
	public static bool awardSecretCreditBonus = false;
	public static decimal secretCreditBonus = 0;
	
	public static int initialCredits = 1000;
	public static int initialCoins = 0;
	public static int initialKeys = 10;
	public static int initialPowerups = 0;
	
	public static bool incMaxBet = false;
	public static bool incRubyMult = false;
	public static bool incLevelCreditBonus = false;
	public static bool incLevelCreditAvalanche = false;
	public static bool incPeriodicBonus = false;
	
	private static int baseXpNeeded = 0;
	private static int baseLevelCredits = 0;
	private static int levelCreditAvalanche = 0;
	
	
	/// <summary>
	/// Read by level through PririToUtils.ExtendIntegerTable in gainLevelVPoker.
	/// </summary>
	private static int[] xpTable =
	{
		0, 100, 200, 400, 700, 1100, 1600, 2200, 2900, 3700, 4600, 5600, 6700, 7900, 9200, 10600, 12100, 13700, 15400, 17200, 19100, 21100,
		23200, 25400, 27700, 30100, 32600, 35100, 37600, 40100, 42600, 45100, 47600, 50100, 52600, 55100, 57600, 60100, 62600, 65100, 67600, 70100, 72600, 75100, 77600, 80100, 82600, 85100, 87600, 90100,
		93600, 97100, 100600, 104100, 107600, 111100, 114600, 118100, 121600, 125100, 128600, 132100, 135600, 139100, 142600, 146100, 149600, 153100, 156600, 160100, 163600, 167100, 170600, 174100, 177600, 182100,
		186600, 191100, 195600, 200100, 204600, 209100, 213600, 218100, 222600, 227100, 231600, 236100, 240600, 245100, 250600, 256100,
		261600, 267100, 272600, 278100, 283600, 289100, 294600, 300100, 307600};
	
	public static bool usingPercentageBets = false;
	/// <summary>
	/// Entry 0 is copied as is into percentageBets; the rest pass through PlayerScore together with
	/// the two balance bounds below.
	/// </summary>
	public static decimal[] betPercentages = {1m, .02m, .03m, .045m, .1m, .25m, .45m, 1m};
	public static decimal minBetPercentageBalance = 3000m;
	public static decimal maxBetPercentageBalance = 100000000;
	
	
	public static void initEcon()
	{
		initialized = true;
		
		VPokerApp.GameNames g = VPokerApp.getGame();
		initEconForVPoker();
	}

	/// <summary>
	/// Going down restarts from level 1 and replays each level-up, because the bets and the
	/// secret-bonus schedule are built step by step. After a reset, a lev of 0 or 1 leaves the
	/// level at 1.
	/// </summary>
	public static void setLevel(int lev)
	{
		if(!initialized || lev < currentLevel)
			initEcon();
		while(currentLevel < lev) {
			VPokerApp.GameNames g = VPokerApp.getGame();
			gainLevelVPoker();
		}
	}

	/// <summary>
	/// In fixed mode, an index equal to bets.Count is the extra high-roller slot worth 100000 when
	/// that slot is enabled. Otherwise that index and any larger one fall back to the largest bet,
	/// times machinePrice. With bets 5,10,15 and price 2, index 1 gives 20 and index 7 gives 30.
	/// </summary>
	public static decimal getBet(int index) {
		if(Economy.usingPercentageBets)
			return getPercentageBet(index);
		else
			if(index == bets.Count && highRollerMagnitudeEnabled())
				return 100000;
			else
				if(bets.Count <= index)
					return bets[bets.Count-1]*SlotsEngine.Instance.machinePrice;
				else
					return bets[index]*SlotsEngine.Instance.machinePrice;
	}

	/// <summary>
	/// Counts the high-roller slot, so getBet(getBetCount()-1) reaches it.
	/// </summary>
	public static int getBetCount() {
		if(Economy.usingPercentageBets)
			return getPercentageBetCount();
		else
			return bets.Count + (highRollerMagnitudeEnabled() ? 1 : 0);
	}

	private static bool highRollerMagnitudeEnabled() {
		if(currentLevel < 30)
			return false;
		return HighRollerManager.isEnabled;
	}

	public static int getPeriodicIntervalSeconds() {
		if(SpecialsManager.IsActive(SpecialsManager.bonus_each_2_hours))
			return (2*3600);
		else
			return periodicIntervalSeconds;
	}
	
	/// <summary>
	/// Out-of-range indexes clamp to the last entry; it expects recalcPercentageBets to have filled
	/// the list.
	/// </summary>
	public static decimal getPercentageBet(int index) {
		if(percentageBets.Count <= index)
			return percentageBets[percentageBets.Count-1];
		else
			return percentageBets[index];
	}
	
	public static int getPercentageBetCount() {
		return percentageBets.Count;
	}
	
	public static void recalcPercentageBets() {
		percentageBets.Clear();
		percentageBets.Add(betPercentages[0]);
		for(int i=1; i<betPercentages.Length; ++i) {
			percentageBets.Add(PlayerScore.Instance.GetBetFromPercentage(betPercentages[i], minBetPercentageBalance, maxBetPercentageBalance));
		}
	}
	
	private static void initEconForVPoker()
	{
		// Starts at level 0 with bets 5 and 10; the gainLevelVPoker call below makes it level 1,
		// and nextSecretCreditBonusLevel 5 puts the first secret bonus at level 5.
		currentLevel = 0;
		bets.Clear ();
		bets.Add (5);
		bets.Add (10);
		baseLevelCredits = 0;
		levelCreditAvalanche = 100;
		periodicCreditBonus = 100;
		periodicIntervalSeconds = 4*60*60;
		awardSecretCreditBonus = false;
		secretCreditBonusMin = 0;
		nextSecretCreditBonusLevel = 5;
		gainLevelVPoker ();
	}
	
	private static void gainLevelVPoker()
	{
		// Cleared on every level-up, so it only reports whether this level raised the max bet.
		incMaxBet = false;
		
		currentLevel++;
		
		// Even levels add a bet above the current maximum: +5 below level 8, +50 at level 18, +25
		// otherwise. Levels 2, 4, 6 and 8 therefore add 15, 20, 25 and 50, and level 18 adds 200.
		if(currentLevel % 2 == 0)
		{
			int betIncrease = 25;
			if(currentLevel < 8)
				betIncrease = 5;
			if(currentLevel == 18)
				betIncrease = 50;
			
			bets.Add(bets[bets.Count-1] + betIncrease);
			incMaxBet = true;
		}
		
		xpNeeded = PririToUtils.ExtendIntegerTable(xpTable, currentLevel);
		
		// Gives 0 at level 1 and 100 at level 5, capped at 500 from level 21 on.
		levelCreditBonus = Math.Min ((currentLevel - 1) * 25, 500);
		
		// Uses >= so a due level is not skipped; from level 5 the schedule runs 5, 10, 17, 24 and
		// so on.
		awardSecretCreditBonus = currentLevel >= nextSecretCreditBonusLevel;
		if(awardSecretCreditBonus) {
			//determine next time we should award
			if(currentLevel <10)
				nextSecretCreditBonusLevel+=5;
			else if(currentLevel <45)
				nextSecretCreditBonusLevel+=7;
			else if(currentLevel <101)
				nextSecretCreditBonusLevel+=8;
			else if(currentLevel <119)
				nextSecretCreditBonusLevel+=9;
			else if(currentLevel <183)
				nextSecretCreditBonusLevel+=16;
			else if(currentLevel <543)
				nextSecretCreditBonusLevel+=36;
			else
				nextSecretCreditBonusLevel+=67;
		
			//determine the amount awarded
			secretCreditBonusMin += 500; //minimum awarded is 500, then increases by 500 per level regardless

			// The award is the larger of the growing minimum and the stored bet contributions,
			// with fractions dropped; a minimum of 1000 and contributions of 1234.56 give 1234.
			secretCreditBonus = Math.Truncate(Math.Max(secretCreditBonusMin, getSecretBonusContrib()));
		}
	}

	/// <summary>
	/// Returns 0 when nothing has been stored yet.
	/// </summary>
	private static decimal getSecretBonusContrib() {
		decimal val = 0;
		if(PlayerPrefs.HasKey(prefkey))
			val = decimal.Parse(PlayerPrefs.GetString(prefkey));
		return val;
	}

	public static void addBetToSecretBonus(decimal betamt) {
		decimal val = getSecretBonusContrib();
		// A bet of 1000 with a draw of 900 adds 1000*900/100000 = 9.
		decimal add = betamt*(decimal)RandomSet.singleInRange(750, 1000)/100000; //random contribution from 0.75% to 1% of each bet
		val += add;
		PlayerPrefs.SetString(prefkey, val.ToString());
	}

	/// <summary>
	/// getSecretBonusContrib reads this back as 0, the same as a missing key.
	/// </summary>
	public static void resetSecretBonusContrib() {
		PlayerPrefs.SetString(prefkey, "0");
	}

	public static int getPeriodicCreditsBonus() {
		if(SpecialsManager.IsActive(SpecialsManager.double_bonus_collect))
			return (periodicCreditBonus * 2);
		else
			return periodicCreditBonus;
	}

	/// <summary>
	/// Recomputes the capped formula from gainLevelVPoker on each call, so the stored field matches
	/// currentLevel before the special doubles the returned value.
	/// </summary>
	public static int getLevelCreditBonus() {
		levelCreditBonus = Math.Min ((currentLevel - 1) * 25, 500);
		if(SpecialsManager.IsActive(SpecialsManager.double_levelup_reward))
			return (levelCreditBonus * 2);
		else
			return levelCreditBonus;
	}

	//
	// VPokerBlue
	//
	
	private static void initEconForVPokerBlue()
	{
		currentLevel = 0;
		bets.Clear ();
		bets.Add (5);
		bets.Add (10);
		rubyMult = 2;
		baseLevelCredits = 0;
		levelCreditAvalanche = 100;
		periodicCreditBonus = 100;
		periodicIntervalSeconds = 4*60*60;
		gainLevelVPokerBlue ();
	}
	
	private static void gainLevelVPokerBlue()
	{
		// All inc flags are cleared first, so each one reports only what this level-up changed.
		incMaxBet = false;
		incRubyMult = false;
		incLevelCreditBonus = false;
		incLevelCreditAvalanche = false;
		incPeriodicBonus = false;
		
		currentLevel++;
		
		if(currentLevel % 2 == 0)
		{
			int betIncrease = 25;
			if(currentLevel < 8)
				betIncrease = 5;
			if(currentLevel == 18)
				betIncrease = 50;
			
			bets.Add(bets[bets.Count-1] + betIncrease);
			incMaxBet = true;
		}
		
		// Ruby Additive scales with level during the early growth stage
		if(currentLevel % 10 == 3 || currentLevel % 10 == 7)
		{
			// rubyMult starts at 2 and rises at levels ending in 3 or 7: +2 at levels 3, 7 and 13,
			// +4 at 17, +8 at 23 and +20 from 27 on. This gives 8, 12, 20 and 40 at those points.
			int rubyIncrement = 20;
			if(currentLevel < 17)
				rubyIncrement = 2;
			else if(currentLevel < 23)
				rubyIncrement = 4;
			else if(currentLevel < 27)
				rubyIncrement = 8;
			
			rubyMult += rubyIncrement;
			incRubyMult = true;
		}
		
		// Periodic Bonus scales with level during the early growth stage
		if(currentLevel % 10 == 5 || currentLevel % 10 == 9)
		{
			int periodicInc = 50;
			
			// Levels ending in 5 or 9 add 50 to the periodic bonus, with no cap.
			periodicCreditBonus += 50;
			incPeriodicBonus = true;
		}
		
		// XP scales with level but caps close to break even at credit cap
		// break even is roughly ((lvl/10 + 1) * 75 * (10 * rubyMult) / bet) * 10 * bet
		// 143 lvl gives 99,000 / 1,000 * 10,000 = 990,000,000
		// break even is actually higher cause bonus XP for bonus bet sizes
		if(currentLevel < 10)
			baseXpNeeded = 200 - (currentLevel %2) * 100;
		else
			baseXpNeeded += 100 * (currentLevel / 10 + 1);
		
		// Below level 10, baseXpNeeded is 100 on odd levels and 200 on even ones; from level 10 it
		// accumulates, so level 10 gives 100+200 = 300. At level 1: 100 + 10*2*26 = 620.
		xpNeeded = baseXpNeeded + bets[bets.Count-1] * rubyMult * 26; // *26 instead of *10 because of 15% XP bonus for winning hands; 0.15 * 26 = 3.9 spins per hand on average
		
		// Level Credit Bonus Additive scales with level during the early growth stage
		if(currentLevel % 10 == 2 || currentLevel % 10 == 7)
		{
			// Levels ending in 2 or 7 raise the base level bonus by 25, up to 500.
			baseLevelCredits = Math.Min(baseLevelCredits + 25, 500);
			
			incLevelCreditBonus = true;
		}
		
		levelCreditBonus = baseLevelCredits;
		
		// Levels ending in 1 replace the bonus with an avalanche that grows by 150 each time and
		// has no cap: 250 at level 1, 400 at level 11.
		if(currentLevel % 10 == 1)
		{
			levelCreditAvalanche += 150;
			levelCreditBonus = levelCreditAvalanche;
			incLevelCreditAvalanche = true;
		}
	}
	
}
