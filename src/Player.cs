using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using MiniJSON;
using pririto.storage;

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
	private const string MAX_ITEM_KEY = "player_max_item_purchased";
	private const string LAST_DAILY_CREDITS_KEY = "player_last_daily_credits";
	private const string NETWORK_PROMO_KEY = "player_network_promo";
	private const string PLAYER_STATS_KEY = "player_stats";

	private decimal _credits;
	private PlayerProperties properties;

	public int level;
	public int experience;
	public bool isNew;
	public float TotalPurchase;
	public int VipPonts;
	private float _lastPurchasePrice;

	/// <summary>
	/// 2 once the player bought remove-ads.
	/// </summary>
	public int no_ads;
	public string MaxItemPurchased = string.Empty;

	/// <summary>
	/// The id the server gave the player for support requests.
	/// </summary>
	public string support = string.Empty;

	/// <summary>
	/// When the periodic bonus was last collected; never, for a new player.
	/// </summary>
	public DateTime last_daily_credits = JsonDictionary.UnixTimeZero;
	private Dictionary<string, string> _networkPromo = new Dictionary<string, string>();
	private Dictionary<string, int> _playerStats = new Dictionary<string, int>();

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
			no_ads = PlayerPrefs.GetInt("player_no_ads", 0);
			MaxItemPurchased = PlayerPrefs.GetString(MAX_ITEM_KEY, string.Empty);
			support = PlayerPrefs.GetString("player_support", string.Empty);
			last_daily_credits = new DateTime(long.Parse(PlayerPrefs.GetString(LAST_DAILY_CREDITS_KEY, JsonDictionary.UnixTimeZero.Ticks.ToString())), DateTimeKind.Utc);
			foreach (DictionaryEntry promo in (IDictionary)Json.Deserialize(PlayerPrefs.GetString(NETWORK_PROMO_KEY, "{}")))
			{
				_networkPromo.Add(promo.Key.ToString(), promo.Value.ToString());
			}
			foreach (DictionaryEntry stat in (IDictionary)Json.Deserialize(PlayerPrefs.GetString(PLAYER_STATS_KEY, "{}")))
			{
				_playerStats.Add(stat.Key.ToString(), Convert.ToInt32(stat.Value));
			}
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
		set { _lastPurchasePrice = value; }
	}

	/// <summary>
	/// The studio's promoted games, by package: when the promo was last shown, or INSTALLED.
	/// </summary>
	public Dictionary<string, string> networkPromo
	{
		get { return _networkPromo; }
	}

	/// <summary>
	/// Counters the game keeps about the player.
	/// </summary>
	public Dictionary<string, int> PLAYER_STATS
	{
		get { return _playerStats; }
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
		PlayerPrefs.SetString(MAX_ITEM_KEY, MaxItemPurchased);
		PlayerPrefs.SetString("player_support", support);
		PlayerPrefs.SetString(LAST_DAILY_CREDITS_KEY, last_daily_credits.Ticks.ToString());
		PlayerPrefs.SetString(NETWORK_PROMO_KEY, Json.Serialize(_networkPromo));
		PlayerPrefs.SetString(PLAYER_STATS_KEY, Json.Serialize(_playerStats));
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
		if (diff.Contains("support"))
		{
			support = diff["support"].ToString();
		}
		properties.Update(diff);
		properties.UpdateData(diff);
	}
}
