/*
 * Every frame, moves this object to positionToMove while objectHidden is inactive, and puts it
 * back at its earlier local position once objectHidden is active again.
 */
using UnityEngine;

public class MoveToPosition : MonoBehaviour {
	public GameObject objectHidden;
	public Vector3 positionToMove;

	Vector3 originalPos;
	bool storedPos;

	// Use this for initialization
	void Start () 
	{
	}

	void OnEnable(){

	}

	// Update is called once per frame
	void Update () {
		if (objectHidden != null){
			if (!objectHidden.activeSelf)
			{
				// The original position is captured only on the first hide, so later hides never
				// overwrite it with positionToMove.
				if(!storedPos)
				{
					storedPos = true;
					originalPos = this.transform.localPosition;
				}
				this.transform.localPosition = positionToMove; 
			}
			else if(storedPos)
			{
				this.transform.localPosition = originalPos;
			}

		}
	}
}
