using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Handles the window display order and sets them active when ready.
/// </summary>
public class WindowsManager : AbstractWindowsManager
{
    /// <summary>
    /// The displayed window holds the transform of the current window object being displayed, used to make sure there is 
    /// only one window displayed at a time.
    /// </summary>
	private GameObject displayedWindow;                        

    /// <summary>
    /// The queued windows holds the transform of all queued window objects, will be sorted when queried as needed.
    /// </summary>
    private List<WindowAttributes> queuedWindows = new List<WindowAttributes>();

    /// <summary>
    /// Stores basic attributes of windows added via the WindowsManager to maintain a priority queue and call them appropriately upon activation.
    /// </summary>
    public class WindowAttributes
    {
        public GameObject windowObject;
        public int priorityIndex = DefaultPriorityIndex;

        public WindowAttributes(GameObject window)
        {
            windowObject = window;
        }

        public WindowAttributes(GameObject window, int priority)
        {
            windowObject = window;
            // Negative priorities are clamped to 0, the highest priority. Lower numbers are shown
            // first, and the default is 128.
            if (priority < 0)
            {
                priority = 0;
            }
            priorityIndex = priority; 
        }

        static public int DefaultPriorityIndex
        {
            get
            {
                return 128;
            }
        }
    }
        

    /// <summary>
    /// The next window to activate.
    /// </summary>
    private GameObject topWindow
    {
        get
        {
            // Index 0 is the highest priority only after SortListByPriority. Between sorts it is
            // the oldest entry.
            return queuedWindows.Count > 0 ? queuedWindows[0].windowObject : null;
        }
    }

    void Start()
    {
        LoadingDialogPlugin.hide();
    }



    void Update()
    {
        // If a window was closed through destruction, need to clean it up here
		if (queuedWindows.Count > 0 && topWindow == null)
		{
			RemoveFromQueue(null);
		}
        
        // After a sort, the shown window sits at index 0 and new windows are appended. A later
        // higher-priority window waits until the current one closes.
        if (queuedWindows.Count > 0 && displayedWindow != topWindow)
		{
            ShowTopWindow();
		}

        // A window that deactivates itself counts as closed and leaves the queue.
        if (displayedWindow != null && !displayedWindow.activeSelf)
        {
			CloseDisplayedWindow();
        }
    }

    /* Public Methods */
    public override void AddToQueue(GameObject window)
	{
		// If we try to add a window that is currently displayed, then skip it
		if (null != displayedWindow && window.GetInstanceID() == displayedWindow.GetInstanceID())
		{
			return;
		}
		
        if (!isDuplicate(window))
        {
            queuedWindows.Add(new WindowAttributes(window));
        }
        // base.AddToQueue still runs for a window already in the queue.
        base.AddToQueue(window);
    }



    /// <summary>
    /// Overload to take priority into account when adding to queue.
    /// </summary>
    /// <param name="window">Window.</param>
    /// <param name="priority">Priority.</param>
    public override void AddToQueue(GameObject window, int priority)
    {
    	// If we try to add a window that is currently displayed, then skip it
    	if (null != displayedWindow && window.GetInstanceID() == displayedWindow.GetInstanceID())
    	{
    		return;
    	}
    	
        if (!isDuplicate(window))
        {
			queuedWindows.Add(new WindowAttributes(window, priority));
        }
        base.AddToQueue(window, priority);
    }



    public override void RemoveFromQueue(GameObject window)
    {
    	// If the window to remove is currently displayed, close it
    	if (null != window && null != displayedWindow && window.GetInstanceID() == displayedWindow.GetInstanceID())
		{
			CloseDisplayedWindow();
		}
		else
		{
			WindowAttributes attr = FindWindowAttributeFromObject(window);
			queuedWindows.Remove(attr);
		}
        base.RemoveFromQueue(window);
    }



    public override int DebugGetActiveWindowsCount()
    {
        int count = 0;
        foreach(WindowAttributes attr in queuedWindows)
        {
        	// Counts active queued windows. Normally this is only the displayed one.
        	if (attr.windowObject.activeSelf)
        	{
            	count++;
			}
        }
        return count;
    }



	public override int DebugGetQueuedWindowsCount()
	{
		return queuedWindows.Count;
	}



	public override string DebugGetCurrentWindowName()
	{
		if (displayedWindow == null)
		{
			return "None";
		}
		return displayedWindow.name;
	}



	public override string DebugGetQueuedWindowsList()
	{
		string retstr = string.Empty;
		foreach(WindowAttributes attr in queuedWindows)
		{
			retstr += attr.windowObject.name + "\n";
		}
		
		return retstr;
	}

    /* Private methods */
          
    /// <summary>
    /// Checks if a window is already in the window queue
    /// </summary>
    /// <returns><c>true</c>, if it is a duplicate, <c>false</c> otherwise.</returns>
    private bool isDuplicate(GameObject window)
    {
        bool found = false;
        if (queuedWindows.Count > 0)
        {
            for (int i = 0; i < queuedWindows.Count; i++)
            {
                if (queuedWindows[i].windowObject == window)
                {
                    found = true;
                    break;
                }
            }
        }
        return found;
    }

    /// <summary>
    /// Sorts the windows list by priority (a lower number indicates higher priority/shown first).
    /// </summary>
    private void SortListByPriority()
    {
        // List.Sort is not stable, so windows with equal priority may not keep their insertion
        // order.
        queuedWindows.Sort((x, y) => x.priorityIndex.CompareTo(y.priorityIndex));
    }



    /// <summary>
    /// Finds the window attribute from object from a given GameObject.
    /// </summary>
    /// <returns>The window object attribute.</returns>
    /// <param name="window">Window.</param>
    public WindowAttributes FindWindowAttributeFromObject(GameObject window)
    {
        // Locate this game object in the list.
        WindowAttributes attr = null;

        for (int i = 0; i < queuedWindows.Count; i++)
        {
            if (queuedWindows[i].windowObject == window)
            {
                attr = queuedWindows[i];
                break;
            }
        }

        return attr;
    }



    /// <summary>
    /// Displays the top window.
    /// </summary>
    private void ShowTopWindow()
    {
        // Closing first removes the current window from the list, so the sort cannot pick it
        // again.
        CloseDisplayedWindow();   // prepare to display the next window, so close any open ones       

        SortListByPriority();   // sort the windows list to find the highest priority window & show that one
        displayedWindow = topWindow;
        if (displayedWindow != null)
            NGUITools.SetActive(displayedWindow, true);
    }



    /// <summary>
    /// Closes the displayed window.
    /// </summary>
    private void CloseDisplayedWindow()
    {
        if (displayedWindow == null)
        {
            return;
        }

        WindowAttributes attr = FindWindowAttributeFromObject(displayedWindow);
		// Deactivated before removal. displayedWindow is null afterwards, so Update does not close
		// it twice.
		NGUITools.SetActive(displayedWindow, false);
        queuedWindows.Remove(attr);
        displayedWindow = null;
    }
}
