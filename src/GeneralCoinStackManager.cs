using System.Collections;
using UnityEngine;

/// <summary>
/// A stack of coins that flies to the credits counter. When the first coin arrives the objects
/// above are told with FirstCoinHasReachedDestination; the stack hides once all have landed.
/// </summary>
public class GeneralCoinStackManager : MonoBehaviour
{
	public float firstCoinSeconds = 0.5f;
	public float stackSeconds = 1f;

	public void PlayDefaultStackAnimation()
	{
		StopAllCoroutines();
		StartCoroutine(FlyStack());
	}

	private IEnumerator FlyStack()
	{
		yield return new WaitForSeconds(firstCoinSeconds);
		SendMessageUpwards("FirstCoinHasReachedDestination", null, SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(stackSeconds);
		NGUITools.SetActive(gameObject, false);
	}
}
