using UnityEngine;

/// <summary>
/// The root of the windows that are loaded by type from Resources: they are loaded under its
/// ConnectionlessPopupManager.
/// </summary>
public class Monolith : MonoBehaviour
{
	public ConnectionlessPopupManager popupManager;
}
