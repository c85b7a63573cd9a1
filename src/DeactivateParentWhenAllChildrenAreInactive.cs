using UnityEngine;

public class DeactivateParentWhenAllChildrenAreInactive : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame; with no children the count stays zero, so the parent is
		// deactivated.
		int count = 0;
		for(int i = 0; i < transform.GetChildCount();i++)
		{
			if(transform.GetChild(i).gameObject.activeSelf)
			{
				count++;
			}
		}
		
		if(count==0)
		{
			NGUITools.SetActive(transform.parent.gameObject, false);
		}
	}
}
