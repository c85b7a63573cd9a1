/*
 * Holds a grid of calendar events for one day. CreateCalendarEvent instantiates and configures an
 * event under the grid and tracks it, ClearCalendarBlock destroys all tracked events, and the grid
 * is repositioned whenever the block is enabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class UICalendarBlock : MonoBehaviour
{
	public UILabel               day;

	public UIGrid                grid;
	public GameObject      		 prefab;
	public UILabel               current;
	public UIDraggablePanel      dragPanel;
	public int                   amount = 4;
	private List<UICalendarEvent> calendarEvents = new List<UICalendarEvent>();

	public List<UICalendarEvent> CalendarEvents
	{
		get { return calendarEvents; }
		set { calendarEvents = value; }
	}

	public void CreateCalendarEvent(int order, string details, string time, string day, bool expired)
	{
		GameObject container = NGUITools.AddChild(grid.transform.transform.gameObject, prefab);
		
		// Names begin with the order number, so order 3 gives "3_CalendarEvent".
		container.name = order + "_CalendarEvent";
		
		UICalendarEvent calendarEvent = container.GetComponent<UICalendarEvent>();
		calendarEvent.SetDetails(details);
		calendarEvent.SetTime   (time   );
		calendarEvent.SetDay    (day    );
		calendarEvent.SetExpired(expired);
		CalendarEvents.Add(calendarEvent);
	}

	private void OnEnable()
	{
		Reposition();		
	}
	
	public void Reposition()
	{
		this.grid.Reposition(false);
	}	

	/// <summary>
	/// Destroys each tracked object, then empties the list so later calls start fresh.
	/// </summary>
	public void ClearCalendarBlock()
	{
		if (CalendarEvents.Count > 0)
		{
			for (int i = 0; i < CalendarEvents.Count; i++)
			{
				GameObject uic = CalendarEvents[i].gameObject;
				NGUITools.Destroy(uic);
			}
		}
		CalendarEvents.Clear();
	}

	public void SetCalendarDay(string strText)
	{
		if (null != day)
		{
		    day.text = strText;
		}
	}
}
