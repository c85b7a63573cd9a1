using UnityEngine;

/// <summary>
/// Each time it is enabled, it shows the next display object in turn, wrapping back to the first.
/// </summary>
public class OutOfCreditsPopup : MonoBehaviour {

	public GameObject[] displayObject;
	private int nextPopup = 0;
	private int prevPopup = 0;

	// Use this for initialization
	void Start () {
	}
	
	void OnEnable()
	{
		// Hides the previously shown entry before the next one is shown.
		displayObject[prevPopup].SetActive(false);

		if(prevPopup != nextPopup)
			prevPopup = nextPopup;

		displayObject[nextPopup].SetActive(true);

		nextPopup++;
		if(nextPopup >= displayObject.Length)
			nextPopup = 0;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
