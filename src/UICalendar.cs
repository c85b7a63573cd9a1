/*
 * Weekly happy-hour calendar. Awake builds seven day cells, and each OnEnable refills them
 * starting from today, so cell indices stay Monday 0 through Sunday 6 while the happy-hour list is
 * read from today onward.
 */
using System;
using System.Collections.Generic;
using P31RestKit;
using UnityEngine;

public class UICalendar : MonoBehaviour
{
	public GameObject dayPrefab;
	public UITable table;

	private List<UICalendarDay> calendarDays = new List<UICalendarDay>();

	private void Awake()
	{
		CreateDays();
	}

	private void OnEnable()
	{
		List<string> specialDays = SpecialsManager.GetAllHappyHours();
		int dayIndex = GetTodayIndex();

		// The i-th happy hour goes to day (today + i) % 7: with today Thursday (3) and three
		// entries, cells 3, 4 and 5 get them and cells 6, 0, 1 and 2 get the "-----" placeholder.
		for (int i = 0; i < 7; i++)
		{
			if (i < specialDays.Count)
			{
				SetDetailForDay((dayIndex + i) % 7, specialDays[i]);
			}
			else
			{
				SetDetailForDay((dayIndex + i) % 7, "-----");
			}
		}

		MarkToday(dayIndex);
	}

	public void MarkToday(int dayIndex)
	{
		for (int i = 0; i < calendarDays.Count; i++)
		{
			NGUITools.SetActive(calendarDays[i].marker, i == dayIndex ? true : false);
		}
	}

	/// <summary>
	/// dayIndex must be 0 to 6 to index calendarDays; this also sets the day-name label from a
	/// lowercase key.
	/// </summary>
	public void SetDetailForDay(int dayIndex, string localizeKey)
	{
		calendarDays[dayIndex].detailLabel.text = Localization.Localize(localizeKey);
		calendarDays[dayIndex].dayLabel.text = Localization.Localize(GetStringFromIndex(dayIndex));
	}

	private void CreateDays()
	{
		for (int i = 0; i < 7; i++)
		{
			GameObject go = NGUITools.AddChild(table.gameObject, dayPrefab);
			UICalendarDay calDay = go.GetComponent<UICalendarDay>();
			go.name = "calendarDay_" + i;
			calendarDays.Add(calDay);
		}

		table.Reposition();
	}

	/// <summary>
	/// Uses local time; every DayOfWeek name is listed, mapping Monday to 0 and Sunday to 6.
	/// </summary>
	private int GetTodayIndex()
	{
		string today = DateTime.Now.DayOfWeek.ToString();

		switch (today)
		{
			case "Monday":      return 0;
			case "Tuesday":     return 1;
			case "Wednesday":   return 2;
			case "Thursday":    return 3;
			case "Friday":      return 4;
			case "Saturday":    return 5;
			case "Sunday":      return 6;
			default:            return 0;
		}
	}

	private string GetStringFromIndex(int dayIndex)
	{
		switch (dayIndex)
		{
			case 0:         return "monday";
			case 1:         return "tuesday";
			case 2:         return "wednesday";
			case 3:         return "thursday";
			case 4:         return "friday";
			case 5:         return "saturday";
			case 6:         return "sunday";
			default:        return string.Empty;
		}
	}
}
