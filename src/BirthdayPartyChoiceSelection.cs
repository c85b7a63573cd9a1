/*
 * Shows a panel of choice buttons. Clicking one stores that button's position in choiceButtons as
 * chosenIndex, passes it to the current BirthdaySlotMachine's SelectFeatureSet and hides the
 * panel. The random-pick button only hides the panel. Show resets the index to -1 before
 * activating it.
 */
using System.Collections.Generic;
using UnityEngine;

public class BirthdayPartyChoiceSelection : MonoBehaviour
{
	public List<GameObject> choiceButtons;
	public UIButton randomPick;
	public int chosenIndex = -1;

	void Start()
	{
		for (int i=0; i<choiceButtons.Count; i++)
		{
			UIEventListener.Get(choiceButtons[i].gameObject).onClick += onChoiceClicked;
		}
		
		UIEventListener.Get(randomPick.gameObject).onClick += onRandomPickClicked;
	}

	public void Show()
	{
		chosenIndex = -1;
		NGUITools.SetActive(this.gameObject, true);
	}		
	
	void onChoiceClicked(GameObject sender) 
	{
		// If the sender matches no entry, chosenIndex keeps its earlier value, which is -1 right
		// after Show.
		for (int i=0; i<choiceButtons.Count; i++)
		{
			if (choiceButtons[i] == sender)
			{
				chosenIndex = i;
			}
		}
		
		BirthdaySlotMachine tempMachine = MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine as BirthdaySlotMachine;
		tempMachine.SelectFeatureSet(chosenIndex);
		NGUITools.SetActive(this.gameObject, false);
	}
	
	void onRandomPickClicked(GameObject sender)
	{
		NGUITools.SetActive(this.gameObject, false);
	}
}
