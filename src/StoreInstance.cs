using UnityEngine;

/// <summary>
/// Has no behavior; its Start and Update bodies are empty.
/// </summary>
public class StoreInstance : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
