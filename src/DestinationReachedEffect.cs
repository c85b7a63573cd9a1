/*
 * When DestinationReached runs, it hides the sprite by zeroing its alpha, plays the particles,
 * posts the optional notification and at once disables the given transform. Self-destruction is
 * deferred by destroyDelay through Invoke, so the object outlives the call by that delay.
 */
using UnityEngine;

public class DestinationReachedEffect : MonoBehaviour {

	public ParticleSystem particles;
	public UISprite sprite;
	public Transform immediatelyDisableOnReached;
	public bool destroySelf = true;
	public float destroyDelay = 0.25f;
	public string postNotification = string.Empty;

	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
	
	
	void DestinationReached () 
	{
		if (sprite) 
		{
			sprite.alpha = 0;
		}
	
		if (particles) 
		{
			particles.Play ();
		}
		
		if (postNotification != string.Empty)
		{
			NotificationCenter.DefaultCenter.PostNotification (this, postNotification);
		}
		
		if (destroySelf)
		{
			Invoke ("DestroySelf", destroyDelay);
		}
		
		if (immediatelyDisableOnReached)
		{
			NGUITools.SetActive (immediatelyDisableOnReached.gameObject, false);
		}
	}
	
	/// <summary>
	/// Destroys this game object.
	/// </summary>
	void DestroySelf ()
	{
		NGUITools.Destroy (gameObject, true);
	}
}
