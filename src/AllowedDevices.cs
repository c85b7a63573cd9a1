using System;

/// <summary>
/// The company's own devices, on which the QA tools show.
/// </summary>
public class AllowedDevices
{
	public static bool CompanyDevice()
	{
		throw new NotImplementedException("QA tools and analytics: the debug GUI, the scripted debug panel, the info panel, the window-queue view, the error log, button and property logging");
	}
}
