/*
 * Default data categories, with NONE as zero and club entries following.
 */
using UnityEngine;
using pririto.events;


public enum DefaultDataType
{
	NONE = 0,
	SUPPORT_ID = 1,
	VERSION = 2,
	EMAIL = 3,
	CLUB_BONUS_CREDITS = 4,
	CLUB_LEVELUP = 5,
	CLUB_BIGWIN = 6
}
