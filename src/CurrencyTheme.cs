/// <summary>
/// How the store names its currencies: the localization key of the main one.
/// </summary>
public class CurrencyTheme
{
	public string MainCurrencyPrettyName
	{
		get { return "credits"; }
	}
}
