using UnityEngine;

/// <summary>
/// The root of the windows that are loaded by type from Resources.
/// </summary>
public class Monolith : MonoBehaviour
{
}
