using UnityEngine;

/// <summary>
/// A QA panel that shows the last hand's details.
/// </summary>
public class DebugLastHit : MonoBehaviour
{
}
