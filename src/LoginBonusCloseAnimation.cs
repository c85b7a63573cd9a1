using UnityEngine;

/// <summary>
/// Closes the bonus window with its coins flying to the credits when something was paid; the
/// window above is deactivated when the animation ends.
/// </summary>
public class LoginBonusCloseAnimation : MonoBehaviour
{
	public GameObject coins;
	public float duration = 1f;

	private bool closing;

	public void DoCloseAnimation(bool withCoins)
	{
		if (closing)
		{
			return;
		}
		closing = true;
		NGUITools.SetActive(coins, withCoins);
		Invoke("EndAnimation", duration);
	}

	private void EndAnimation()
	{
		SendMessageUpwards("DeactivateWindow", null, SendMessageOptions.DontRequireReceiver);
	}

	void OnDisable()
	{
		closing = false;
		NGUITools.SetActive(coins, false);
	}
}
