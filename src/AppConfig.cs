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
