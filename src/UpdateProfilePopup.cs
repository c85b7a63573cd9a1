using UnityEngine;

/// <summary>
/// The window that asks the player to pick a profile name.
/// </summary>
public class UpdateProfilePopup : MonoBehaviour
{
}
