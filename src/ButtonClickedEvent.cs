/*
 * RaiseClicked fires ButtonClicked to any subscribers, passing this component and empty arguments.
 */
using UnityEngine;
using System;

public class ButtonClickedEvent : MonoBehaviour {
	
	public event EventHandler ButtonClicked;
	
	public void RaiseClicked()
	{
		EventHandler onClick = ButtonClicked;
		if(onClick != null)
			onClick(this, EventArgs.Empty);
	}
}
