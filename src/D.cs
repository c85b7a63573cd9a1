using UnityEngine;

/// <summary>
/// The app's own log calls.
/// </summary>
public class D
{
	public static void LogClientError(string message)
	{
		Debug.LogError("Client error: " + message);
	}
}
