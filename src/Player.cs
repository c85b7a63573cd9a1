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

	private decimal _credits;
	private PlayerProperties properties;

	public int level;
	public int experience;
	public bool isNew;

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

	public void AddCredits(decimal amount)
	{
		_credits += amount;
	}

	public void SaveState()
	{
		PlayerPrefs.SetString(CREDITS_KEY, _credits.ToString(CultureInfo.InvariantCulture));
		PlayerPrefs.SetInt(LEVEL_KEY, level);
		PlayerPrefs.SetInt(EXPERIENCE_KEY, experience);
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
