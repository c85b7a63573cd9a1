using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The app's own log calls. Client errors are also kept for the error log.
/// </summary>
public class D
{
	internal static readonly List<string> clientErrors = new List<string>();

	public static void LogClientError(string message)
	{
		clientErrors.Add(message);
		Debug.LogError("Client error: " + message);
	}
}
