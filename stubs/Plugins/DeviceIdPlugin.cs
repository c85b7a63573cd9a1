// Stand-in for the device-id plugin: this machine's id is made once and kept in device_id under
// the persistent data path; the version is the build's. There is no advertising id or MAC address
// to read here, so those are empty.
using System;
using System.IO;
using UnityEngine;

public class DeviceIdPlugin
{
	public static string GetDeviceId()
	{
		string file = Path.Combine(Application.persistentDataPath, "device_id");
		if (!File.Exists(file))
		{
			File.WriteAllText(file, Guid.NewGuid().ToString("N"));
		}
		return File.ReadAllText(file).Trim();
	}

	public static string GetClientVersion()
	{
		return typeof(DeviceIdPlugin).Assembly.GetName().Version.ToString();
	}

	public static string GetIdfa()
	{
		return string.Empty;
	}

	public static string GetMacAddress()
	{
		return string.Empty;
	}
}
