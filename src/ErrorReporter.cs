using System.Collections.Generic;

/// <summary>
/// The client errors logged in this run.
/// </summary>
public class ErrorReporter
{
	public static List<string> GetErrors()
	{
		return new List<string>(D.clientErrors);
	}
}
