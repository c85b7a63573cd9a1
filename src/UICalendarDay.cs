/*
 * Holds references to one calendar day's label, detail label and marker.
 */
using UnityEngine;

public class UICalendarDay : MonoBehaviour {
	public UILabel	dayLabel;
	public UILabel	detailLabel;
	public GameObject	marker;
}
