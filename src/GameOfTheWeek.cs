/*
 * Cross-promotes one other game to non-paying players of level 6 or higher and rewards installing
 * it with credits. It waits for both the data-ready notification and a non-empty installed-apps
 * response, in either order, before init reads the first network promo. For each promoted package,
 * App.Player.networkPromo stores either the INSTALLED marker or the UTC time the offer window was
 * last shown; the window reappears at most once a day until the app is detected. Installation is
 * checked in init and again when the app resumes after showing the window.
 */
using System;
using System.Collections.Generic;
using pririto.plugins;
using UnityEngine;

public class GameOfTheWeek : MonoSingleton<GameOfTheWeek>
{
	/// <summary>
	/// Marker stored in networkPromo once the promoted app is known to be installed, which stops
	/// further windows and rewards for it.
	/// </summary>
	static string INSTALLED="INSTALLED";

	const float TARGET_PRICE_REWARD=1.99f;
	const float LEVEL_LOCKED=6f;

	string                promoPackageName;
	decimal               installedReward;
	bool                  checkInstallation=false;
	
	void Awake()
	{
		if(MonoSingleton<GameOfTheWeek>.Instance!=null && MonoSingleton<GameOfTheWeek>.Instance.gameObject!=gameObject )
		{
			NGUITools.Destroy(gameObject);
		}
		NotificationCenter.DefaultCenter.AddObserver(this,"OnInstalledAppsResponded");
		NotificationCenter.DefaultCenter.AddObserver(this,"OnDataReady");
	}
	
	/// <summary>
	/// Both flags must be true before init runs, so whichever notification arrives second triggers
	/// it; an empty or missing promo list never sets the installed-apps flag.
	/// </summary>
	bool onDataInitialized=false;
	bool onInstalledAppInitialized=false;
	void OnDataReady()
	{
		onDataInitialized=true;
		if(onDataInitialized && onInstalledAppInitialized)
		{
			init(InstalledAppsPlugin.NetworkPromos);
		}			
	}

	void OnInstalledAppsResponded()
	{
		if(InstalledAppsPlugin.NetworkPromos!=null && InstalledAppsPlugin.NetworkPromos.Count>0 )
		{
			onInstalledAppInitialized=true;
			if(onDataInitialized && onInstalledAppInitialized)
			{
				init(InstalledAppsPlugin.NetworkPromos);
			}			
		}
	}
	
	public void init(List<object> networkPromos)
	{
		Debug.Log("GameOfTheWeek - networkprmos");

		if(networkPromos == null || networkPromos.Count<=0)
		{
			return;
		}

		//if the player is less than level 6, don't show it.
		if( (float)App.Player.level < LEVEL_LOCKED ) 
		{
			return;
		}
		
		//if the player already purchased before, don't show it
		if(App.Player.TotalPurchase>0)
		{
			return;
		}

		// Only the first promo is used; its package_name, name, asset and message entries are
		// required, and a missing key makes the dictionary indexer throw.
		Dictionary<string, object> promo = (Dictionary<string, object>)networkPromos[0];
		promoPackageName =  promo["package_name"].ToString();

		string gameName = promo["name"].ToString();
		string assetName = promo["asset"].ToString();
		string gameMessage = promo["message"].ToString(); //NGUI doesn't support multiline text
		
		Debug.Log("GameOfTheWeek - gamePackages:" + App.Config.Key("packageName"));
		string packageName =  App.Config.Key("packageName");
		//if the network promo has this app from itself.
		if(promoPackageName == packageName)
		{
			return;
		}
		
		bool installed = InstalledAppsPlugin.IsInstalled(promoPackageName);
		
		bool recivedPromo = App.Player.networkPromo.ContainsKey(promoPackageName);
		
		//check for app install
		installedReward = getInstalledReward(TARGET_PRICE_REWARD);
			
		Debug.Log("GameOfTheWeek - receivedPromos installed:" + installed+" recivedPromo:"+ recivedPromo);
		if(!recivedPromo)//add the promo to the player for the 1st time.
		{
			// An app already installed when first seen is marked INSTALLED with no reward and no
			// window; otherwise the current UTC time is recorded and the window shown.
			if(installed)
			{
				App.Player.networkPromo.Add(promoPackageName, INSTALLED);
			}
			else
			{
				App.Player.networkPromo.Add(promoPackageName, System.DateTime.UtcNow.ToString());
				var popup = ConnectionlessPopupManager.EnableWindow<GameOfTheWeekWindow>(129, true);
				popup.init(gameName, assetName, promoPackageName, installedReward);
				checkInstallation=true;
			}
			App.Player.SaveState();
		}
		else
		{
			string acceptDate = App.Player.networkPromo[promoPackageName];			
			if(acceptDate != INSTALLED) //if it hasn't been installed before
			{
				if(installed) //reward when installed
				{
					App.Player.networkPromo[promoPackageName] = INSTALLED;
					addInsatalledReward(installedReward);
				}
				else
				{
					// Re-shows only after a full day: 23 hours later TotalDays is about 0.96 and
					// nothing happens. The stored time is refreshed and saved before showing.
					DateTime receivedTime = DateTime.Parse(acceptDate);
					TimeSpan timeSpan = System.DateTime.UtcNow - receivedTime;
					if(timeSpan.TotalDays >= 1)
					{
						App.Player.networkPromo[promoPackageName] = System.DateTime.UtcNow.ToString();
						App.Player.SaveState();
						var popup = ConnectionlessPopupManager.EnableWindow<GameOfTheWeekWindow>(129, true);
						popup.init(gameName, assetName, promoPackageName, installedReward);
						checkInstallation=true;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Asks the store for the single credits package nearest targetPrice and returns its credit
	/// count, or 0 when none is found.
	/// </summary>
	private decimal getInstalledReward(float targetPrice)
	{
		List<PurchaseModel> list = StoreController.GetNearestPackagesToPrice(Consumable.credits, targetPrice, 1);
		if(list.Count > 0)
		{
			PurchaseModel pModel = list[0];
			return pModel.Credits;
		}
		else
		{
			return 0;
		}
	}
	
	public void OnApplicationPause(bool pauseStatus)
	{
		// The only way for game of the week to check on installment is when the app is unpaused
		if(checkInstallation && !pauseStatus)
		{
			if(promoPackageName == null)
			{
				return;
			}
						
			bool installed = InstalledAppsPlugin.IsInstalled(promoPackageName);
			// The entry exists because checkInstallation is only set after init has recorded this
			// package.
			string acceptDate = App.Player.networkPromo[promoPackageName];
			
			if(installed)
			{
				if(acceptDate == null || acceptDate == INSTALLED)
				{
					return;
				}
				else
				{
					App.Player.networkPromo[promoPackageName] = INSTALLED;
					addInsatalledReward(installedReward);
				}
			}			
		}		
	}
	
	/// <summary>
	/// Clamps the decimal reward to int.MaxValue before the cast, credits it, saves, and shows a
	/// one-item award receipt.
	/// </summary>
	private void addInsatalledReward(decimal installedReward)
	{
		int m_credits = (int)Math.Min(installedReward, int.MaxValue);

		List<ConsumableAmountPair> awards = new List<ConsumableAmountPair>();
		var amountPair = new ConsumableAmountPair(Consumable.credits, m_credits , 1, ReceiptType.AWARD);
		awards.Add(amountPair);

		App.Player.AddCredits(m_credits);
		App.Player.SaveState();
		StoreViewUI.GetInstance().ShowReceipts(awards,false);
	}
}
