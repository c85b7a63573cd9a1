/*
 * Keeps a label and its shadow label showing the same text through one text property.
 */
using UnityEngine;

public class UILabelWithShadow : MonoBehaviour
{
	[SerializeField]
	private UILabel label;

	[SerializeField]
	private UILabel labelShadow;

	private string mText = string.Empty;

	public string text
	{
		get
		{
			return this.mText;
		}
		set
		{
			// Both labels are written only when the text changes, which avoids needless label
			// updates.
			if (this.mText != value)
			{
				this.mText = value;
				this.label.text = value;
				this.labelShadow.text = value;
			}
		}
	}
}
