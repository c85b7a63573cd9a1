/*
 * One calendar entry: sets its text labels, swaps background and divider sprites for the TODAY and
 * TOMORROW keys, and runs its alpha flicker tweens only while expired.
 */
using System;
using UnityEngine;

public class UICalendarEvent : MonoBehaviour
{
	public UILabel				details;
	public UILabel				time   ;
	public UILabel				day    ;
		
	[SerializeField]
	private SpriteChange        BGSpriteChange     ;
	[SerializeField]
	private SpriteChange        DividerSpriteChange;
	[SerializeField]
	private String[]            TodaySpriteNames   ;
	[SerializeField]
	private String[]            TomorrowSpriteNames;
	[SerializeField]
	private TweenAlpha[]        AlphaFlickers      ;

	public void SetDay(string strDay)
	{
		if (null != day)
		{
			day.text = Localization.Localize(strDay);
		}

		// Only the exact keys TODAY and TOMORROW change sprites, using entries 0 and 1 of each
		// array; any other key leaves the current sprites.
		if (strDay == "TODAY")
		{
			BGSpriteChange.SetSprite(TodaySpriteNames[0]);
			DividerSpriteChange.SetSprite(TodaySpriteNames[1]);
		}

		if (strDay == "TOMORROW")
		{
			BGSpriteChange.SetSprite(TomorrowSpriteNames[0]);
			DividerSpriteChange.SetSprite(TomorrowSpriteNames[1]);
		}
	}

    public void SetTime(string strTime)
    {
        time.text = strTime;
    }
    
    public void SetDetails(string strDetails)
    {
	    details.text = strDetails;
    }
    
    public void SetExpired(bool expired)
	{
		if (AlphaFlickers.Length < 1)
		{
			return;
		}

		// Enabled when expired and disabled otherwise; a tween already in the right state is not
		// touched.
		foreach (var flicker in AlphaFlickers)
		{
			if (flicker.enabled != expired)
			{
				flicker.enabled = expired;
			}
		}
	}
}
