/*
 * Exposes device details as static properties, each re-read on every access from the plugin,
 * Unity's SystemInfo or PlayerPrefs.
 */
using UnityEngine;

public static class DeviceProperties
{
	public static string MacAddress
	{ get { return DeviceIdPlugin.GetMacAddress(); } }
	
	public static string DeviceModel
	{ get { return SystemInfo.deviceModel; } }
	
	public static string OSVersion
	{ get { return SystemInfo.operatingSystem; } }
	
	public static string LanguageCode
	{ get { return PlayerPrefs.GetString("Language"); } }
	
	/// <summary>
	/// Fixed value, not read from the device.
	/// </summary>
	public static string Platform
	{ get { return "android"; } }
	
	public static string Idfa
	{ get { return DeviceIdPlugin.GetIdfa(); } }
}
