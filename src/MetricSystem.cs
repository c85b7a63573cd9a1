using System;
using System.Globalization;

/// <summary>
/// Writes large amounts short: 1,500 as 1.5K, 2,000,000 as 2M.
/// </summary>
public static class MetricSystem
{
	private static readonly string[] suffixes = { "", "K", "M", "B", "T" };

	public static string ConvertCurrencyToMetric(decimal value)
	{
		int index = 0;
		while (Math.Abs(value) >= 1000 && index < suffixes.Length - 1)
		{
			value /= 1000;
			index++;
		}
		return (Math.Truncate(value * 10) / 10).ToString("0.#", CultureInfo.InvariantCulture) + suffixes[index];
	}
}
