using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// What the store sells, from the app's config.
/// </summary>
public class StoreConfig
{
	private List<Consumable> purchases = new List<Consumable>();
	private CurrencyTheme currencyTheme = new CurrencyTheme();

	public StoreConfig(AppConfig config)
	{
		foreach (object name in config.List("availablePurchases"))
		{
			purchases.Add((Consumable)Enum.Parse(typeof(Consumable), name.ToString()));
		}
	}

	public CurrencyTheme CurrencyTheme
	{
		get { return currencyTheme; }
	}

	/// <summary>
	/// The currencies the player can buy.
	/// </summary>
	public List<Consumable> availablePurchases
	{
		get { return purchases; }
	}
}
