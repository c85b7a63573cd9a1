using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the windows that are loaded by type, through the window manager's queue.
/// </summary>
public class OtherWindowsManager : MonoBehaviour
{
	public List<GameObject> additionalRoots = new List<GameObject>();

	public static OtherWindowsManager Instance
	{
		get { throw new NotImplementedException("Windows and popups: the priority queue, Monolith windows by type, the store root and screen fitting"); }
	}

	public void ShowWindow(GameObject window, int priority)
	{
		throw new NotImplementedException("Windows and popups: the priority queue, Monolith windows by type, the store root and screen fitting");
	}
}
