/*
 * Opens the Helpshift FAQ view when NGUI sends this object a click.
 */
using UnityEngine;

public class ButtonOpenFAQs : MonoBehaviour{
	
	void OnClick(){
		HelpshiftPlugin.Instance.ShowFAQs();
	}
}
