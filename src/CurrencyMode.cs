using System;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;


//this class is kept separate from player score in case we decide to have it be verified locally

public class CurrencyMode
{
	public CurrencyMode ()
	{
	}
	private static bool initialized = false;
	private static string prefkey = "Mode_CreditBetSessions";
	
	private static List<Dictionary<string,int>> creditBetSessions = new List<Dictionary<string,int>>();
	/// <summary>
	/// One weight per bucket: bucket 0 is the current session (weight 5), older sessions weigh
	/// less, and the last bucket weighs 0.
	/// </summary>
	private static int[] mults = {5,5,5,4,4,4,3,3,2,2,0};

	private static bool useExpoScale = false;
	private static bool debugOutput = false;

	private static List<decimal> expoScale = new List<decimal>();
	private static decimal expo = 1.3m; //multiplier in expoScale calculation

	private static void init() {
		if(initialized)
			return;
		
		useExpoScale = true;

		//source data
		creditBetSessions.Add(new Dictionary<string, int>());
		if(PlayerPrefs.HasKey(prefkey)) {
			List < object > listOfOlderSessions = (List < object >) Json.Deserialize(PlayerPrefs.GetString(prefkey));
			foreach (Dictionary < string, object > aPrevSession in listOfOlderSessions) {
				// At most mults.Length buckets are kept; once full, further saved sessions are
				// merged into the last bucket instead of adding new ones.
				if(creditBetSessions.Count < mults.Length) {
					Dictionary<string,int> ndict = new Dictionary<string, int>();
					foreach(string key in aPrevSession.Keys) {
						ndict.Add(key, Convert.ToInt32(aPrevSession[key]));
					}
					// Empty saved sessions are dropped so they don't take a weighted bucket.
					if(ndict.Count > 0)
						creditBetSessions.Add(ndict);
				}
				else { //instead of adding to the list of dictionaries, we edit the leftovers into the last entry (will take multiple sessions to get full mode count)
					// The last bucket's weight is 0, so counts merged here no longer affect the
					// mode.
					Dictionary<string,int> ldict = creditBetSessions[creditBetSessions.Count-1];
					foreach(string key in aPrevSession.Keys) {
						if(ldict.ContainsKey(key))
							ldict[key] += Convert.ToInt32(aPrevSession[key]);
						else
							ldict.Add(key, Convert.ToInt32(aPrevSession[key]));
					}
				}
			}
		}

		if(debugOutput) {
			Debug.Log("Loading currency mode for the previous sessions...");
			for(int i=1; i<creditBetSessions.Count; i++) {
				prettyPrint(i);
			}
		}

		initialized = true;
	}

	public static void resetData() {
		PlayerPrefs.DeleteKey(prefkey);
		// Clearing the list and the flag lets init rebuild bucket 0 and reload from the now empty
		// prefs.
		creditBetSessions.Clear();
		initialized = false;
		init ();
	}

	public static void storeData() {
		// Saving before init would overwrite stored history with an empty list.
		if(!initialized)
			return;
		//store data
		string jPlayerCreditPrefs = Json.Serialize(creditBetSessions);
		PlayerPrefs.SetString(prefkey, jPlayerCreditPrefs);

	}

	public static void makeCreditBet(decimal amt) {
		init ();
		if(useExpoScale)
			amt = snapToExpoScale(amt);
		// Keys are the truncated snapped amount as text, so bets on the same scale step share one
		// count.
		string creditbetAmt = System.Math.Truncate(amt).ToString();
		if(!creditBetSessions[0].ContainsKey(creditbetAmt))
			creditBetSessions[0].Add(creditbetAmt, 0);
		int modeVal = creditBetSessions[0][creditbetAmt]+1;
		creditBetSessions[0][creditbetAmt] = modeVal;
		prettyPrint(0);
	}

	//new test, create a logarithmic scale based on the current bet total multiplied by a percentage, rounded to the nearest whole number.
	//should give decreasing accuracy in determining the users most-played-at bet amount as their bet gets larger
	//this also means that the accuracy of mode gets slightly better as the bet size gets larger, as it's more unlikely for near (in percentages) amounts to be played
	public static decimal snapToExpoScale(decimal amt) {
		if(expoScale.Count == 0) {
			expoScale.Add(1m);
		}
		int i =0;
		while(true) {
			while(i+1 >= expoScale.Count) {
				// Each step is (previous + 1) * 1.3 rounded to even: 1, 3 (2.6), 5 (5.2), 8 (7.8),
				// 12 (11.7), 16.
				expoScale.Add(Math.Round((expoScale[expoScale.Count-1]+1m)*(expo), MidpointRounding.ToEven));
			}
			// Returns the largest step not above amt; amounts below 1 snap to 1.
			if(expoScale[i+1] > amt)
				break;
			else
				++i;
		}
		return expoScale[i];
	}

	public static decimal getCreditBetMode() {
		init ();
		Dictionary<string,int> creditAmtBets = new Dictionary<string, int>();
		int bestTally = 0;
		// With no recorded bets the mode defaults to 1.
		decimal bestBetMode = 1;
		for(int j=0; j<creditBetSessions.Count; ++j) {
			foreach(string sAmt in creditBetSessions[j].Keys) {
				decimal betAmt = decimal.Parse(sAmt);
				if(!creditAmtBets.ContainsKey(sAmt))
					creditAmtBets.Add(sAmt, 0);
				// Tallies accumulate across buckets, each count scaled by its bucket weight; ties
				// keep the amount reached first.
				int tally = creditAmtBets[sAmt]+creditBetSessions[j][sAmt]*mults[j];
				creditAmtBets[sAmt] = tally;

				int totalTally = tally; 
				if(totalTally > bestTally) {
					bestTally = totalTally;
					bestBetMode = betAmt;
				}
			}
		}
		if(debugOutput) {
			string o = "bet tallies\n";
			foreach(string s in creditAmtBets.Keys)
				o += s+" - "+creditAmtBets[s]+"\n";
			o += "mode is "+bestBetMode;
			Debug.Log(o);
		}
		return bestBetMode;
	}

	private static void prettyPrint(int bucket) {
		if(!debugOutput)
			return;
		string dString = "credit modes for bucket "+bucket+" (multiplier is "+mults[bucket]+")\n";
		foreach(string s in creditBetSessions[bucket].Keys) {
			dString += s + " - " + creditBetSessions[bucket][s]+"     ("+creditBetSessions[bucket][s]*mults[bucket]+")\n";
		}
		Debug.Log(dString);
	}

}
