using UnityEngine;

public class SetScaleOnEnable : MonoBehaviour {
	
	public Vector3 scale = new Vector3(1.0f,1.0f,1.0f);

	/// <summary>
	/// Reapplied on every enable, overriding any scale set while active.
	/// </summary>
	public void OnEnable()
	{
		transform.localScale = scale;
	}

	// Update is called once per frame
	public void Update()
	{
	}
}
