/*
 * Supplies parallel multiplier and label tables for each game mode, plus a key chance table. Every
 * property read builds a new array, so changing one result leaves later reads unaffected.
 */
using UnityEngine;

internal static class Payouts
{
	public static int[] MultiplierTableJacks
	{
		// Index i pairs with LabelTableJacks[i]; e.g. index 6, four of a kind, pays 25.
		get { return new int[] { 1, 2, 3, 4, 5, 7, 25, 50, 500 };}
	}
	
	public static int[] MultiplierTableDeucesWild
	{
		// Index i pairs with LabelTableDeucesWild[i]; e.g. index 8, four deuces, pays 200.
		get { return new int[] { 1, 2, 2, 3, 5, 9, 15, 25, 200, 800 };}
	}
	
	public static string[] LabelTableJacks
	{
		// Labels are localized at each read, so they follow the current language.
		get { return new string[] 
			{ 
				Localization.Localize("one_pair", string.Empty), 
				Localization.Localize("two_pairs", string.Empty), 
				Localization.Localize("3_of_a_kind", string.Empty),
				Localization.Localize("straight", string.Empty),
				Localization.Localize("flush", string.Empty),
				Localization.Localize("full_house", string.Empty),
				Localization.Localize("4_of_a_kind", string.Empty),
				Localization.Localize("straight_flush", string.Empty),
				Localization.Localize("royal_flush", string.Empty),
			};
		}
	}
	
	public static string[] LabelTableDeucesWild
	{
		get
		{
			// Three entries pass English text as the second argument, where the others pass an
			// empty string.
			return new string[]
			{
				Localization.Localize("3_of_a_kind", string.Empty), 
				Localization.Localize("straight", string.Empty), 
				Localization.Localize("flush", string.Empty), 
				Localization.Localize("full_house", string.Empty), 
				Localization.Localize("4_of_a_kind", string.Empty), 
				Localization.Localize("straight_flush", string.Empty), 
				Localization.Localize("5_of_a_kind", "5 of a Kind"), 
				Localization.Localize("w_royal_flush", "Wild Royal Flush"), 
				Localization.Localize("4_deuces", "4 Deuces"), 
				Localization.Localize("royal_flush", string.Empty)
			};
		}
	}
	
	public static int[] KeyChanceTable
	{
		get { return new int[] { 200, 400, 600, 800, 2000, 3200, 4000 };}
	}
}
