/*
 * When disabled, resets every UITweener on this object and all its descendants and leaves each one
 * enabled from its starting state.
 */
using UnityEngine;

public class OnDisableResetTween : MonoBehaviour {

	void OnDisable () {
		ResetEffectRecursively(this.transform);
	}

	public void ResetEffectRecursively(Transform t)
	{
		UITweener[] tweens =t.GetComponents<UITweener>();
		if(tweens.Length>0)
		{
			for(int i=0;i<tweens.Length;i++)
			{
				tweens[i].Reset();
				tweens[i].enabled=true;
			}
		}
		foreach(Transform child in t)
			ResetEffectRecursively(child);
	}
}
