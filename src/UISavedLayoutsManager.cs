using UnityEngine;

/// <summary>
/// Sets the UI layout that fits the screen's orientation: the layout's listeners hear the
/// RaiseLayoutChanged event and fit themselves again.
/// </summary>
public class UISavedLayoutsManager : MonoSingletonSelfGenerating<UISavedLayoutsManager>
{
	public void SetLayout(UISavedLayoutType type)
	{
		gameObject.DispatchEvent("RaiseLayoutChanged");
	}
}
