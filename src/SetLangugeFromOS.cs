using UnityEngine;

/// <summary>
/// Sets the localization language from the device's language, when the game ships it.
/// </summary>
public class SetLangugeFromOS : MonoBehaviour
{
	/// <summary>
	/// Set when the player picked a language, which then stays.
	/// </summary>
	public static bool languageCheat = false;

	public void SetupLanguage()
	{
		if (languageCheat)
		{
			return;
		}
		string language = Application.systemLanguage.ToString();
		foreach (TextAsset asset in Localization.instance.languages)
		{
			if (asset != null && asset.name == language)
			{
				Localization.instance.currentLanguage = language;
				return;
			}
		}
		Localization.instance.currentLanguage = "English";
	}
}
