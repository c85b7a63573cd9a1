/*
 * Sizes a drop-down's background to fit its visible buttons. On each enable, FitBackground waits
 * 0.1 s, gathers the table's active children, repositions the table and sorts the buttons by name.
 * It then moves scaleNode to the last button and stretches the background's y scale to reach it,
 * plus yOffset and that button's collider height.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DropDownButtonList : MonoBehaviour
{

	public GameObject background;
	public UITable table;
	public GameObject scaleNode;
	public float yOffset = 20f;

	List<UnityEngine.Collider> colliders = new List<UnityEngine.Collider>();
	List<GameObject> activeButtons = new List<GameObject>();

	private void OnEnable()
	{
		StartCoroutine(FitBackground());
	}

	private void InitializedList()
	{
		activeButtons.Clear();
        // Only direct children of the table are considered, and inactive ones are skipped.
        int _size = table.transform.GetChildCount();
		if(_size>0)
		{
            for (int i = 0; i < _size; i++)
			{
                GameObject _button = table.transform.GetChild(i).gameObject;
				if(_button.activeSelf)
					activeButtons.Add(_button);
				else
					continue;
			}
		}
	}

	private UnityEngine.Collider GetColliderInButton(Transform t)
	{
		// colliders is shared scratch space, cleared here before the recursive walk fills it. The
		// first collider found, depth-first starting at t itself, is returned, or null if there is
		// none.
		colliders.Clear();
		GetColliderRecursively(t);
		UnityEngine.Collider result = null;
		if(colliders.Count>0)
		{
			Debug.Log("Found "+colliders.Count+" collider(s) in hierarchy of "+t.name);
			result = colliders[0];
		}
		else
			Debug.Log("No colliders were found in hierarchy of "+t.name);

		return result;
	}
	
	private void GetColliderRecursively(Transform t)
	{
		UnityEngine.Collider _myCol = t.GetComponent<UnityEngine.Collider>();
		if(_myCol!=null)
			colliders.Add(_myCol);

		if(t.GetChildCount()>0)
		{
			foreach(Transform child in t)
				GetColliderRecursively(child);
		}
		
	}

	public IEnumerator FitBackground()
	{
		Debug.LogWarning("FITBACKGROUND!!!!!!!!!!!");
		// Waits 0.1 s before measuring, then repositions the table so that positions reflect the
		// buttons currently active.
		yield return new WaitForSeconds(.1f);
		InitializedList();
		table.Reposition();

        activeButtons.Sort((go1, go2) => { return go1.name.CompareTo(go2.name); });

		if(null!=background && null!=scaleNode)
		{
			GameObject lastButton = GetLastButton();
			Debug.LogWarning(lastButton.name);
			scaleNode.transform.position = lastButton.transform.position;
			// The collider height is in world units, so dividing by the root's y scale converts it
			// to the root's scale. For example, a height of 0.06 with a root scale of 0.002 adds
			// 30 to yOffset.
			float trueOffset = yOffset + GetColliderInButton(lastButton.transform).bounds.size.y / transform.root.localScale.y;
			background.transform.localScale = new Vector3(background.transform.localScale.x,
			                                              Mathf.Abs(scaleNode.transform.localPosition.y) + trueOffset,
			                                              background.transform.localScale.z);
		}
	}

	private GameObject GetLastButton()
	{
		// Starts from the last sorted button. Because every entry was active when collected, the
		// loop ends on the final element.
		GameObject _lastButton = activeButtons[activeButtons.Count-1];
		for(int i=0;i<activeButtons.Count;i++)
		{
			if(_lastButton.activeSelf)
				_lastButton = activeButtons[i];
		}
		Debug.Log("Last button is "+_lastButton.name);
		return _lastButton;
	}
}
