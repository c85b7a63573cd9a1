using UnityEngine;

/// <summary>
/// A QA panel that shows the window queue.
/// </summary>
public class DebugQueuedWindows : MonoBehaviour
{
}
