using UnityEngine;

/// <summary>
/// The root of the scripted QA panel: on start its content builds its sections, and it shows or
/// hides that content.
/// </summary>
public class ScriptedDebugPanel : MonoSingleton<ScriptedDebugPanel>
{
	public ScriptedDebugPanelContent content;

	void Start()
	{
		content.generate();
	}

	public void ShowDebugTweakPanel(bool show)
	{
		NGUITools.SetActive(content.gameObject, show);
	}
}
