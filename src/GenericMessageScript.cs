/*
 * Fire parses argumentValue and sends it by SendMessage to methodName on eventReceiver. It is sent
 * as a float, an int, or both if both flags are set.
 */
using UnityEngine;

public class GenericMessageScript : MonoBehaviour
{
	[SerializeField]
	private GameObject eventReceiver;
	[SerializeField]
	private SendMessageOptions messageOptions = SendMessageOptions.DontRequireReceiver;
	[SerializeField]
	private string methodName = string.Empty;
	[SerializeField]
	private string argumentValue;
	[SerializeField]
	private bool argumentIsInt;
	[SerializeField]
	private bool argumentIsFloat;

	private int iparse = -1;
	private float fparse;
	
	public void Fire()
	{
		if(argumentIsFloat)
		{
			float.TryParse(argumentValue, out fparse);
			Debug.Log(fparse);
			eventReceiver.SendMessage(methodName, fparse, messageOptions);
		}
		if(argumentIsInt)
		{
			// When parsing fails, TryParse writes 0, so the -1 default is replaced and 0 is sent.
			// The same holds for fparse above.
			int.TryParse(argumentValue, out iparse);
			Debug.Log(iparse);
			eventReceiver.SendMessage(methodName, iparse, messageOptions);
		}
	}
}
