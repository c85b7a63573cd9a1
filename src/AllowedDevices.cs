using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The company's own devices, on which the QA tools show: the config's companyDevices list, plus
/// the ids in the COMPANY_DEVICE_IDS setting (comma separated).
/// </summary>
public class AllowedDevices
{
	public static bool CompanyDevice()
	{
		List<string> devices = new List<string>();
		foreach (object id in App.Config.List("companyDevices"))
		{
			devices.Add(id.ToString());
		}
		string setting = Environment.GetEnvironmentVariable("COMPANY_DEVICE_IDS");
		if (!string.IsNullOrEmpty(setting))
		{
			devices.AddRange(setting.Split(','));
		}
		return devices.Contains(DeviceIdPlugin.GetDeviceId());
	}
}
