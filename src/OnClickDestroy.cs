/*
 * Destroys the Target object when this object receives an OnClick message.
 */
using UnityEngine;

public class OnClickDestroy : MonoBehaviour {

	public GameObject Target;
	
	void OnClick()
	{
		Destroy(Target);
	}
	
}
