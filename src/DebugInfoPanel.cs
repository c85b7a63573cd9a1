/*
 * Shows a live list of diagnostic text rows, one cloned NGUI label per named entry, laid out by a
 * UITable. The template label is hidden, and each new entry clones it under the same parent, keyed
 * by name in infoLabels. AddInfo and UpdateInfo fall back on each other, so either call creates or
 * refreshes a row. Start builds the first rows, Update rewrites most of them every frame, and
 * Clear destroys the cloned rows.
 */
using UnityEngine;

public class DebugInfoPanel : MonoBehaviour {
	[SerializeField] public UILabel label;
	[SerializeField] public UITable table;
	protected string infoText = string.Empty;
	protected System.Collections.Generic.Dictionary<string, UILabel> infoLabels = new System.Collections.Generic.Dictionary<string, UILabel> ();
	private Localization localization;
	
	private void Start ()
	{
		// Cached here because LanguageInfo reads localization.currentLanguage on every Update.
		localization = FindObjectOfType (typeof(Localization)) as Localization;
		// The template stays inactive, and each clone is activated in AddInfo.
		NGUITools.SetActive (label.gameObject, false);
		AddInfo ("Game Name", SlotsLiteConstants.getGame ().ToString (), false);
		AddInfo ("Current Machine/Level", CurrentLevelInfo (), false);
		// Screen Size has no row yet, so UpdateInfo falls through to AddInfo with the default
		// showName, which gives the row a name prefix.
		UpdateInfo ("Screen Size", ScreenInfo ());
		// Added without a name prefix, but Update rewrites it with showName left true, so from the
		// first frame on it shows the prefix.
		AddInfo ("Time Since Start", Time.time.ToString ("n2"), false);
		AddInfo ("System Language Info", LanguageInfo ());
		AddInfo ("Font Info", FontInfo ());
		AddInfo ("Video Ad Info", VideoAdInfo (), false);
		AddInfo ("Ads Info", AdInfo ());
		
		table.Reposition ();
	}

	public void DebugInfoPanelInitialRefresh ()
	{
		UpdateInfo ("Screen Size", ScreenInfo ());
		UpdateInfo ("Time Since Start", Time.time.ToString ("n2"), false);
		AddInfo ("Font Info", FontInfo ());
		UpdateInfo ("Video Ad Info", VideoAdInfo (), false);
		UpdateInfo ("Ads Info", AdInfo ());
	}

	private void Update ()
	{
		UpdateInfo ("Screen Size", ScreenInfo ());
		UpdateInfo ("Time Since Start", Time.time.ToString ("n2"));
		UpdateInfo ("System Language Info", LanguageInfo ());
		UpdateInfo ("Font Info", FontInfo ());
		UpdateInfo ("Video Ad Info", VideoAdInfo (), false);
		UpdateInfo ("Ads Info", AdInfo (), false);
		table.Reposition ();
	}

	private string VideoAdInfo ()
	{
		return "[44ffff]%%%%%%% VIDEOS INFO %%%%%%%[-] " +
			"\n AdsWrapper.videoRewardsAvailable(): " + AdsWrapper.VideoRewardsAvailable () +
			" ... " +
			"\n ***** Application.isEditor: " + Application.isEditor +
			"\n ***** AdsWrapper.IsPurchaser(): " + AdsWrapper.IsPurchaser () +
			"\n ***** AdsWrapper.videoRewardsCount: " + AdsWrapper.videoRewardsCount +
			"\n SponsorPayPluginManager.OffersAvailable: " + SponsorPayPlugin.OffersAvailable;

	}

	private string AdInfo ()
	{
		return "[[44ffff]####### ADS INFO #######[-] " +
			"\n AdsWrapper.initialized: " + AdsWrapper.initialized +
			"\n AdsWrapper.gamesPlayed (no-win spins): " + AdsWrapper.gamesPlayed +
			"\n AdsWrapper.gamesToShowInterstitials: " + AdsWrapper.GamesToShowInterstitials +
			"\n$%$%$%$%$%$%$%$%$%$%$ AdsWrapper.InterstitialOOCEnabled(): " + AdsWrapper.InterstitialOOCEnabled () +
			"\n AdsWrapper.InterstitialAdsEnabled(): " + AdsWrapper.InterstitialAdsEnabled () +
			" ... " +
			"\n ~~~~~ AdsWrapper.initialized: " + AdsWrapper.initialized +
			"\n ~~~~~ AdsWrapper.IsPurchaser(): " + AdsWrapper.IsPurchaser () +
			"\n ~~~~~ NoAdsPurchaseManager.PurchasedRemoveAds: " + RemoveAdsPurchasedHandler.PurchasedRemoveAds +
			"\n ~~~~~ AdsWrapper.specificGameLogic() [FEATURE LOCKER 'ADS']: " + AdsWrapper.CanShowAds () +
			"\nApp.Player.TotalPurchase: " + App.Player.TotalPurchase + "\n";
	}

	private string ScreenInfo ()
	{
		// Casts the height to float so the ratio isn't integer division; 1920x1080 shows AR 1.778
		// with the n3 format.
		return Screen.width + "x" + Screen.height + " [999999]AR: " + (Screen.width / (float)Screen.height).ToString ("n3") + "[-]";
	}

	private string FontInfo ()
	{
		// FindObjectsOfTypeAll also returns loaded font assets and inactive ones. Each font is
		// tagged dynamic first, otherwise (ref) when it has a replacement, and otherwise listed by
		// name alone.
		Object[] fonts = Resources.FindObjectsOfTypeAll (typeof(UIFont));
		string infoText = "\nUIFonts (" + fonts.Length + ")\n ";

		foreach (UIFont f in fonts)
		{
			if (f.isDynamic)
			{
				infoText += "[ffccdd]" + f.name + "(dynamic)[-]\n";
			}
			else
			if (f.replacement != null)
			{
				infoText += "[bbbbcc]" + f.name + "(ref)[-]\n";
			}
			else
			{
				infoText += f.name + "\n";
			}
		}

		return infoText;
	}

	private string LanguageInfo ()
	{
		return "\nSystem Language : " + Application.systemLanguage.ToString () + "\n System CultureInfo : " + System.Globalization.CultureInfo.CurrentCulture.Name + " / " + System.Globalization.CultureInfo.CurrentCulture.Parent.Name + "\n System CurrentUICulture : " + System.Globalization.CultureInfo.CurrentUICulture.Name + "\n PlayerPrefs i18n: " + PlayerPrefs.GetString ("i18n") + "\n Localization: " + localization.currentLanguage;
	}

	private string CurrentLevelInfo ()
	{
		// LevelManager.CurrentLevel is read only outside the main menu. The price uses two fixed
		// decimals, so 1.5 shows as 1.50.
		if (SlotsLiteGame.currentScene != CurrentScene.MainMenu)
			return "\n[ff4499]" + LevelManager.CurrentLevel.levelName + "[-]\n  [999999]price:[-] " + LevelManager.CurrentLevel.price.ToString ("0.00") + "  [999999]hasPowerSpins:[-] " + LevelManager.CurrentLevel.hasPowerSpins + "  [999999]miniGame:[-] " + LevelManager.CurrentLevel.miniGame;
		return "(Main Menu)";
	}

	private string GetActiveWindows ()
	{
		return "[999999]Active windows: [-]" + AbstractWindowsManager.Instance.DebugGetActiveWindowsCount () + "\n[999999]Queued Windows: [-]" + AbstractWindowsManager.Instance.DebugGetQueuedWindowsCount () + "\n[5555ff]" + AbstractWindowsManager.Instance.DebugGetCurrentWindowName () + "[-]\n" + AbstractWindowsManager.Instance.DebugGetQueuedWindowsList ();
	}

	public void AddInfo (string name, string text, bool showName = true)
	{
		// A repeated name updates the existing row instead of adding a second label, which would
		// also make infoLabels.Add throw.
		if (infoLabels.ContainsKey (name))
		{
			UpdateInfo (name, text, showName);
			return;
		}

		// The clone is named after the key so that Clear can find it again with FindChild.
		GameObject go = NGUITools.AddChild (label.transform.parent.gameObject, label.gameObject);
		go.name = name;
		UILabel newLabel = go.GetComponent<UILabel> ();
		NGUITools.SetActive (go.gameObject, true);

		if (showName)
		{
			newLabel.text = "[44ffff]" + name + " : [-]" + text;
		}
		else
		{
			newLabel.text = text;
		}

		newLabel.MakePixelPerfect ();
		infoLabels.Add (name, newLabel);
		table.Reposition ();
	}

	protected void UpdateInfo (string name, string text, bool showName = true)
	{
		// A missing row is created through AddInfo, which ignores this call's showName and adds
		// the name prefix.
		if (!infoLabels.ContainsKey (name))
		{
			AddInfo (name, text);
			return;
		}

		UILabel l = infoLabels [name];

		if (showName)
		{
			l.text = "[44ffff]" + name + " : [-]" + text;
		}
		else
		{
			l.text = text;
		}

		table.Reposition ();
	}

	public void Clear ()
	{
		// Looks up each row by its GameObject name under the template's parent, then empties the
		// dictionary so later AddInfo calls build fresh rows.
		foreach (string k in infoLabels.Keys)
		{
			if (label.transform.parent.FindChild (k) != null)
			{
				Destroy (label.transform.parent.FindChild (k).gameObject);
			}
		}

		infoLabels.Clear ();
		table.Reposition ();
	}
}
