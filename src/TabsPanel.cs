/*
 * Subscribes OnTabButtonClicked to the click of every tab checkbox in Start. The handler has an
 * empty body.
 */
using UnityEngine;

public class TabsPanel : MonoBehaviour 
{
	public UICheckbox[]	tabsButtons;

	public void Start()
	{
		for (int i = 0; i < tabsButtons.Length; i++)
		{
			UIEventListener.Get(tabsButtons[i].gameObject).onClick += OnTabButtonClicked;
		}
	}

	private void OnTabButtonClicked(GameObject sender)
	{
	}

}
