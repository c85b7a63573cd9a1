using System.Collections;
using UnityEngine;
using MiniJSON;

/// <summary>
/// The app's settings, read from Resources/config.
/// </summary>
public class AppConfig
{
	private IDictionary values;

	public AppConfig()
	{
		TextAsset asset = Resources.Load("config", typeof(TextAsset)) as TextAsset;
		values = Json.Deserialize(asset.text) as IDictionary;
	}

	/// <summary>
	/// The address that players are sent to when they invite friends.
	/// </summary>
	public string recommenderUrl
	{
		get { return Key("recommenderUrl"); }
	}

	public AppInfo Free_Android
	{
		get { return new AppInfo(Key("appName")); }
	}

	/// <summary>
	/// Players who spent the whale amount or more write to their own support address.
	/// </summary>
	public string GetSupportEmail(int totalPurchase)
	{
		return totalPurchase >= VPokerApp.WHALE_AMOUNT ? Key("whaleSupportEmail") : Key("supportEmail");
	}

	public IList List(string key)
	{
		return values[key] as IList;
	}

	public string Key(string key)
	{
		object value = values[key];
		return value == null ? null : value.ToString();
	}
}
