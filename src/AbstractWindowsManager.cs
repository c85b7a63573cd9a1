using UnityEngine;

/// <summary>
/// The scene's window manager: it queues windows and shows them one at a time.
/// </summary>
public abstract class AbstractWindowsManager : MonoSingleton<AbstractWindowsManager>
{
	public virtual void AddToQueue(GameObject window)
	{
	}

	public virtual void AddToQueue(GameObject window, int priority)
	{
	}

	public virtual void RemoveFromQueue(GameObject window)
	{
	}

	public abstract int DebugGetActiveWindowsCount();

	public abstract int DebugGetQueuedWindowsCount();

	public abstract string DebugGetCurrentWindowName();

	public abstract string DebugGetQueuedWindowsList();
}
