/*
 * Hides a target object, itself by default, once the longest tween on it or its children has had
 * time to finish. Each enable cancels the previous timer and starts a new one.
 */
using UnityEngine;

public class HideSelfAfterTweens : MonoBehaviour 
{
	[Tooltip("If null, this is gameObject")]
	[SerializeField]
	private GameObject objectToDisable = null;

	[HideInInspector]
	public float duration = 1f;

	public void Awake()
	{
		UITweener[] tweens = transform.GetComponentsInChildren<UITweener>();
		for(int i=0;i<tweens.Length;i++)
		{
			// duration starts at 1, so the wait is at least 1 s even when every tween is shorter.
			if(tweens[i].duration>duration)
				duration = tweens[i].duration;
		}
		
		if(null==objectToDisable)
			objectToDisable = gameObject;
	}

	public void OnEnable()
	{
		CancelInvoke();
		Invoke("HideSelf", duration);
	}

	private void HideSelf()
	{
		NGUITools.SetActive( objectToDisable, false );
	}

	public void close()
	{
		NGUITools.SetActive( objectToDisable, false );
	}

}
