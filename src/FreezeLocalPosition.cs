/*
 * Holds the chosen local axes at the values they had in Awake by restoring them in LateUpdate,
 * after other scripts have moved the object this frame.
 */
using UnityEngine;

public class FreezeLocalPosition : MonoBehaviour
{
	public bool freezeX;

	public bool freezeY;

	public bool freezeZ;

	private Vector3 mStartPosition = Vector3.zero;

	private void Awake()
	{
		this.mStartPosition = base.transform.localPosition;
	}

	private void LateUpdate()
	{
		if (base.transform.localPosition != this.mStartPosition)
		{
			// Only the frozen axes are restored; with start (0, 5, 0), freezeY set and a current
			// position of (3, 9, 0), the result is (3, 5, 0).
			base.transform.localPosition = new Vector3((!this.freezeX) ? base.transform.localPosition.x : this.mStartPosition.x, (!this.freezeY) ? base.transform.localPosition.y : this.mStartPosition.y, (!this.freezeZ) ? base.transform.localPosition.z : this.mStartPosition.z);
		}
	}
}
