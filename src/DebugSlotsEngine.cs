using UnityEngine;

/// <summary>
/// A QA panel that shows the slots engine's state.
/// </summary>
public class DebugSlotsEngine : MonoBehaviour
{
}
