/*
 * Holds the VIP tier table as a static list that the static constructor builds once. Each entry is
 * a dictionary with the same five integer keys: req_points, a cumulative points threshold, plus
 * whole-number purchase, VIP and login percentages and a club points value. The thresholds rise
 * strictly from 0, which VipHandler's level lookup depends on, because it counts entries until the
 * first unmet threshold. GetVipConfiguration returns the list object itself, so any caller that
 * edits it changes the table for every other reader.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Static table only; the class has no instance members.
/// </summary>
public class VipEconomy {
	/// <summary>
	/// Index i holds row i. There are 25 rows, and the first is all zeros.
	/// </summary>
	private static List<Dictionary<string, int>> VIPConfig;
	/// <summary>
	/// Runs once before the class is first used, so the table exists before any call to
	/// GetVipConfiguration.
	/// </summary>
	static VipEconomy() {
		// Percentages are whole numbers that VipHandler divides by 100, so purchase_pct 50 becomes
		// 0.5. VipHandler reads row level - 1 for bonuses, so a level-1 player, whose 0 points
		// meet only the first threshold, gets the all-zero row.
		VIPConfig = new List<Dictionary<string, int>>
		{
			new Dictionary<string, int>{
				{"req_points", 0},
				{"purchase_pct", 0},
				{"vip_pct", 0},
				{"login_pct", 0},
				{"club_points", 0}
			},
			new Dictionary<string, int>{
				{"req_points", 750},
				{"purchase_pct", 10},
				{"vip_pct", 5},
				{"login_pct", 10},
				{"club_points", 10}
			},
			new Dictionary<string, int>{
				{"req_points", 2350},
				{"purchase_pct", 20},
				{"vip_pct", 10},
				{"login_pct", 20},
				{"club_points", 15}
			},
			new Dictionary<string, int>{
				{"req_points", 4450},
				{"purchase_pct", 30},
				{"vip_pct", 15},
				{"login_pct", 30},
				{"club_points", 20}
			},
			new Dictionary<string, int>{
				{"req_points", 7550},
				{"purchase_pct", 40},
				{"vip_pct", 20},
				{"login_pct", 40},
				{"club_points", 25}
			},
			new Dictionary<string, int>{
				{"req_points", 11800},
				{"purchase_pct", 50},
				{"vip_pct", 25},
				{"login_pct", 50},
				{"club_points", 35}
			},
			new Dictionary<string, int>{
				{"req_points", 16800},
				{"purchase_pct", 60},
				{"vip_pct", 30},
				{"login_pct", 60},
				{"club_points", 45}
			},
			new Dictionary<string, int>{
				{"req_points", 23800},
				{"purchase_pct", 70},
				{"vip_pct", 35},
				{"login_pct", 70},
				{"club_points", 55}
			},
			new Dictionary<string, int>{
				{"req_points", 32600},
				{"purchase_pct", 80},
				{"vip_pct", 40},
				{"login_pct", 80},
				{"club_points", 65}
			},
			new Dictionary<string, int>{
				{"req_points", 43200},
				{"purchase_pct", 90},
				{"vip_pct", 45},
				{"login_pct", 90},
				{"club_points", 75}
			},
			new Dictionary<string, int>{
				{"req_points", 56800},
				{"purchase_pct", 100},
				{"vip_pct", 50},
				{"login_pct", 100},
				{"club_points", 100}
			},
			new Dictionary<string, int>{
				{"req_points", 71400},
				{"purchase_pct", 110},
				{"vip_pct", 55},
				{"login_pct", 110},
				{"club_points", 125}
			},
			new Dictionary<string, int>{
				{"req_points", 88300},
				{"purchase_pct", 120},
				{"vip_pct", 60},
				{"login_pct", 120},
				{"club_points", 150}
			},
			new Dictionary<string, int>{
				{"req_points", 107200},
				{"purchase_pct", 130},
				{"vip_pct", 65},
				{"login_pct", 130},
				{"club_points", 175}
			},
			new Dictionary<string, int>{
				{"req_points", 129200},
				{"purchase_pct", 140},
				{"vip_pct", 70},
				{"login_pct", 140},
				{"club_points", 200}
			},
			new Dictionary<string, int>{
				{"req_points", 155200},
				{"purchase_pct", 160},
				{"vip_pct", 75},
				{"login_pct", 160},
				{"club_points", 225}
			},
			new Dictionary<string, int>{
				{"req_points", 195200},
				{"purchase_pct", 180},
				{"vip_pct", 80},
				{"login_pct", 180},
				{"club_points", 275}
			},
			new Dictionary<string, int>{
				{"req_points", 250200},
				{"purchase_pct", 200},
				{"vip_pct", 85},
				{"login_pct", 200},
				{"club_points", 325}
			},
			new Dictionary<string, int>{
				{"req_points", 320200},
				{"purchase_pct", 220},
				{"vip_pct", 90},
				{"login_pct", 220},
				{"club_points", 375}
			},
			new Dictionary<string, int>{
				{"req_points", 425200},
				{"purchase_pct", 240},
				{"vip_pct", 95},
				{"login_pct", 240},
				{"club_points", 425}
			},
			new Dictionary<string, int>{
				{"req_points", 550200},
				{"purchase_pct", 260},
				{"vip_pct", 100},
				{"login_pct", 260},
				{"club_points", 500}
			},
			new Dictionary<string, int>{
				{"req_points", 701200},
				{"purchase_pct", 280},
				{"vip_pct", 110},
				{"login_pct", 280},
				{"club_points", 575}
			},
			new Dictionary<string, int>{
				{"req_points", 1011200},
				{"purchase_pct", 300},
				{"vip_pct", 120},
				{"login_pct", 300},
				{"club_points", 650}
			},
			new Dictionary<string, int>{
				{"req_points", 1511200},
				{"purchase_pct", 350},
				{"vip_pct", 130},
				{"login_pct", 350},
				{"club_points", 725}
			},
			new Dictionary<string, int>{
				{"req_points", 2511200},
				{"purchase_pct", 400},
				{"vip_pct", 150},
				{"login_pct", 400},
				{"club_points", 800}
			}
		};
	}
	/// <summary>
	/// Returns the shared list, and every VipHandler table lookup goes through here.
	/// </summary>
	public static List<Dictionary<string,int>> GetVipConfiguration() {
		return VIPConfig;
	}
}
