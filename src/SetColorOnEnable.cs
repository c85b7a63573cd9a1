/*
 * When enabled, tints this object's UIWidget with color; with runOnce set, only the first enable
 * applies the tint.
 */
using UnityEngine;

public class SetColorOnEnable : MonoBehaviour
{
	public bool runOnce;

	private bool ranAlready;

	public Color color = Color.white;

	public void OnEnable()
	{
		if (this.runOnce && this.ranAlready)
		{
			return;
		}
		this.ranAlready = true;
		UIWidget uIWidget = base.gameObject.GetComponent<UIWidget>();
		if (uIWidget != null)
		{
			uIWidget.color = this.color;
		}
	}
}
