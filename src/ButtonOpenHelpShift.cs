/*
 * Opens the Helpshift support view when NGUI sends this object a click.
 */
using UnityEngine;

public class ButtonOpenHelpShift : MonoBehaviour {

	void OnClick(){
		HelpshiftPlugin.Instance.ShowSupport();
	}
}
