/*
 * Replays this object's tweener, and optionally those of its children, after the object has been
 * disabled. OnDisable clears the reset flag, and the first Update after the object is active again
 * resets each tweener and plays it forward.
 */
using UnityEngine;

public class ResetUITweensAfterDisable : MonoBehaviour
{
	
	public bool includeChildren = true;
	
	private UITweener tweener;
	private UITweener[] tweeners;
	public bool clearCallWhenFinished = false;
	
	private bool reset = true;
	
	void Awake()
	{
		tweener = gameObject.GetComponent<UITweener>();
		if(includeChildren)
		{
			// Children are collected once in Awake, so tweeners added afterwards are not replayed.
			tweeners = GetComponentsInChildren<UITweener>() as UITweener[];
		}
	}
	
	void Update()
	{
		if(!reset)
		{
			Reset();
		}
	}
	
	/// <summary>
	/// Deactivates the object and rewinds its tweeners without playing them; OnDisable still sets
	/// up the replay for the next Update.
	/// </summary>
	void DisableSelf()
	{
		NGUITools.SetActive(gameObject, false);

		if(tweener)
		{
			tweener.Reset();
		}
		
		if(tweeners!=null)
		{
			foreach(UITweener t in tweeners)
			{
				if(t)
				{
					t.Reset();
				}
			}
		}
	}
	
	void OnDisable()
	{		
		reset = false;
	}
	
	void Reset()
	{
		reset = true;
		if(tweener)
		{
			ResetTweener(tweener);
		}
		
		if(tweeners!=null)
		{
			foreach(UITweener t in tweeners)
			{
				if(t)
				{
					ResetTweener(t);
				}
			}
		}
	}
	
	private void ResetTweener(UITweener tweener)
	{
		if(clearCallWhenFinished)
		{
			tweener.callWhenFinished = string.Empty;
			tweener.eventReceiver = null;
		}
		
		tweener.Reset();
		tweener.Play(true);
	}
}
