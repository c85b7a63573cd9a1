/*
 * Static helpers that look up a component of a given type in the scene through the singleton
 * instance. When asked, they also show that component's object, either through
 * OtherWindowsManager's queue with a priority or by activating it at once.
 */
using UnityEngine;

public class ConnectionlessObjectFinder : MonoSingleton<ConnectionlessObjectFinder> {
	public ConnectionlessObjectFinder() {
	}

	public static T GetConnectionlessComponent<T>() where T : Component {
		return MonoSingleton<ConnectionlessObjectFinder>.Instance.DoGetComponent<T>();
	}
	
	private T DoGetComponent<T>() where T : Component {
		// FindObjectOfType returns only an active object, so a component on an inactive object is
		// not found and the call yields null.
		var component = FindObjectOfType(typeof(T)) as T; 
		
		return component;
	}

	public static void EnableConnectionlessComponent<T>(int priority = 128, bool doQueue = true) where T : Component {
		var component = MonoSingleton<ConnectionlessObjectFinder>.Instance.DoGetComponent<T>();
		// Nothing is shown when no such component is found.
		if (null == component) {
			return;
		}
		
		if (doQueue) {
			OtherWindowsManager.Instance.ShowWindow(component.gameObject, priority);
		}
		else {
			NGUITools.SetActive(component.gameObject, true);
		}
	}
}
