/*
 * When enabled, sends an OnEnable message to each listed object, which re-runs the enable handlers
 * of their components.
 */
using UnityEngine;

public class SendOnEnable : MonoBehaviour
{
	public GameObject[] sendOnEnableTo;

	private void OnEnable()
	{
		GameObject[] array = this.sendOnEnableTo;
		for (int i = 0; i < array.Length; i++)
		{
			GameObject gameObject = array[i];
			gameObject.SendMessage("OnEnable");
		}
	}
}
