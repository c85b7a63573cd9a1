/*
 * Moves another transform between two saved local poses: the enabled pose when this component is
 * enabled and the disabled pose when it is disabled. It runs in edit mode, and saveNow records the
 * target's current pose into one of the poses.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class ToggleOtherTransformWhenActive : MonoBehaviour
{
	public enum SavedTransformMode
	{
		disabled,
		enabled
	}

	[Serializable]
	public class SavedTransformData
	{
		public bool saveNow;

		public Vector3 position;

		public Vector3 rotation;

		public Vector3 scale = new Vector3(1f, 1f, 1f);
	}

	public Transform transformToEffect;

	public ToggleOtherTransformWhenActive.SavedTransformData disabled;

	public ToggleOtherTransformWhenActive.SavedTransformData enabled;

	private void Update()
	{
	}

	private void OnDisable()
	{
		// Nothing happens when no target is assigned.
		if (this.transformToEffect)
		{
			this.transformToEffect.localPosition = this.disabled.position;
			// Rotation is stored as Euler angles in degrees and applied as a local rotation.
			this.transformToEffect.localRotation = Quaternion.Euler(this.disabled.rotation);
			this.transformToEffect.localScale = this.disabled.scale;
		}
	}

	private void OnEnable()
	{
		if (this.transformToEffect)
		{
			this.transformToEffect.localPosition = this.enabled.position;
			this.transformToEffect.localRotation = Quaternion.Euler(this.enabled.rotation);
			this.transformToEffect.localScale = this.enabled.scale;
		}
	}

	private void saveNow(ToggleOtherTransformWhenActive.SavedTransformData mode)
	{
		// Stores the target's current local pose and clears its saveNow flag, so OnEnable or
		// OnDisable will restore that pose later.
		mode.saveNow = false;
		mode.position = this.transformToEffect.localPosition;
		mode.rotation = this.transformToEffect.localRotation.eulerAngles;
		mode.scale = this.transformToEffect.localScale;
	}
}
