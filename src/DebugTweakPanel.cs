using UnityEngine;

/// <summary>
/// The QA tweak panel, with its level and language selectors.
/// </summary>
public class DebugTweakPanel : MonoSingleton<DebugTweakPanel>
{
	public GameObject panel;
	public GameObject levelSelector;
	public GameObject languageSelector;

	public void ShowDebugTweakPanel(bool show)
	{
		NGUITools.SetActive(panel, show);
	}

	public void CenterWindowPosition()
	{
		panel.transform.localPosition = Vector3.zero;
	}

	public void ShowLevelSelector(bool show)
	{
		NGUITools.SetActive(levelSelector, show);
	}

	public void ShowLanguageSelector(bool show)
	{
		NGUITools.SetActive(languageSelector, show);
	}
}
