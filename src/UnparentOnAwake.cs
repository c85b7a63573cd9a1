/*
 * In Awake, detaches this object from its parent, either to the scene root or up one level to its
 * grandparent.
 */
using UnityEngine;

public class UnparentOnAwake : MonoBehaviour
{
	public enum UnparentType
	{
		[EnumLabel("Unparent to root (set parent to null)")]
		UnparentToRoot,
		[EnumLabel("Move up one level (set parent to parent of parent)")]
		MoveUpOneLevel
	}

	[EnumLabel("Unparent type:")]
	public UnparentOnAwake.UnparentType unparentType;

	private void Awake()
	{
		UnparentOnAwake.UnparentType unparentType = this.unparentType;
		if (unparentType != UnparentOnAwake.UnparentType.UnparentToRoot)
		{
			if (unparentType == UnparentOnAwake.UnparentType.MoveUpOneLevel)
			{
				// Needs a parent here, because the code reads the parent's parent; at the scene
				// root, the parent is null and this line throws.
				base.transform.parent = base.transform.parent.parent;
			}
		}
		else
		{
			base.transform.parent = null;
		}
	}
}
