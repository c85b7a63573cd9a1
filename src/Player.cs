using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The player's balances and progress, kept in PlayerPrefs. A new player starts from Economy's
/// initial values.
/// </summary>
public class Player
{
	private const string CREDITS_KEY = "player_credits";
	private const string LEVEL_KEY = "player_level";
	private const string EXPERIENCE_KEY = "player_experience";
	private const string TOTAL_PURCHASE_KEY = "player_total_purchase";
	private const string LAST_PURCHASE_KEY = "player_last_purchase";
	private const string VIP_POINTS_KEY = "player_vip_points";

	private decimal _credits;
	private PlayerProperties properties;

	public int level;
	public int experience;
	public bool isNew;
	public float TotalPurchase;
	public int VipPonts;
	private float _lastPurchasePrice;

	public Player(bool isNew)
	{
		this.isNew = isNew;
		properties = new PlayerProperties(isNew);
		if (isNew)
		{
			_credits = Economy.initialCredits;
			level = 1;
			experience = 0;
		}
		else
		{
			_credits = decimal.Parse(PlayerPrefs.GetString(CREDITS_KEY, "0"), CultureInfo.InvariantCulture);
			level = PlayerPrefs.GetInt(LEVEL_KEY, 1);
			experience = PlayerPrefs.GetInt(EXPERIENCE_KEY, 0);
			TotalPurchase = PlayerPrefs.GetFloat(TOTAL_PURCHASE_KEY, 0f);
			_lastPurchasePrice = PlayerPrefs.GetFloat(LAST_PURCHASE_KEY, 0f);
			VipPonts = PlayerPrefs.GetInt(VIP_POINTS_KEY, 0);
		}
	}

	/// <summary>
	/// The player saved on this device, or a new one when none was saved.
	/// </summary>
	public static Player Load()
	{
		return new Player(!PlayerPrefs.HasKey(CREDITS_KEY));
	}

	public PlayerProperties Properties
	{
		get { return properties; }
	}

	public decimal credits
	{
		get { return _credits; }
	}

	/// <summary>
	/// The price of the player's last purchase, 0 before any.
	/// </summary>
	public float LastPurchasePrice
	{
		get { return _lastPurchasePrice; }
	}

	public void AddCredits(decimal amount)
	{
		_credits += amount;
	}

	public void SaveState()
	{
		PlayerPrefs.SetString(CREDITS_KEY, _credits.ToString(CultureInfo.InvariantCulture));
		PlayerPrefs.SetInt(LEVEL_KEY, level);
		PlayerPrefs.SetInt(EXPERIENCE_KEY, experience);
		PlayerPrefs.SetFloat(TOTAL_PURCHASE_KEY, TotalPurchase);
		PlayerPrefs.SetFloat(LAST_PURCHASE_KEY, _lastPurchasePrice);
		PlayerPrefs.SetInt(VIP_POINTS_KEY, VipPonts);
		// Saves the properties too and flushes the prefs.
		properties.Save();
	}

	/// <summary>
	/// What the server is sent with each call.
	/// </summary>
	public Dictionary<string, object> Encode()
	{
		Dictionary<string, object> json = new Dictionary<string, object>();
		json.Add("credits", _credits);
		json.Add("level", level);
		json.Add("experience", experience);
		properties.Encode(ref json);
		ClubManager.Encode(json);
		return json;
	}

	/// <summary>
	/// Takes the player fields of the server's answer.
	/// </summary>
	public void UpdateFromServer(IDictionary diff)
	{
		properties.Update(diff);
		properties.UpdateData(diff);
	}
}
