/*
 * Places this object's local position, rotation and scale from a matching per-game setting, or
 * from defaultSettings when none matches. SaveNow copies the object's current transform back into
 * a setting.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class SetTransformBasedOnGame : MonoBehaviour
{
	[Serializable]
	public class TransformSetting
	{
		public bool saveNow;

		public Vector3 position;

		public Vector3 rotation;

		public Vector3 scale = new Vector3(1f, 1f, 1f);
	}

	[Serializable]
	public class ScaleSetting : SetTransformBasedOnGame.TransformSetting
	{
		public SlotsLiteConstants.GameNames[] gameNames = new SlotsLiteConstants.GameNames[0];
	}

	[SerializeField]
	public SetTransformBasedOnGame.TransformSetting defaultSettings;

	[SerializeField]
	public SetTransformBasedOnGame.ScaleSetting[] scaleSettings;

	private void Start()
	{
		bool flag = false;
		SetTransformBasedOnGame.ScaleSetting[] array = this.scaleSettings;
		for (int i = 0; i < array.Length; i++)
		{
			SetTransformBasedOnGame.ScaleSetting scaleSetting = array[i];
			for (int j = 0; j < scaleSetting.gameNames.Length; j++)
			{
				// A setting matches only when the current game is SlotsLite and that setting lists
				// Favorites; break leaves only the inner loop, so a later matching setting applies
				// over an earlier one.
				if (SlotsLiteConstants.getGame() == SlotsLiteConstants.GameNames.SlotsLite && scaleSetting.gameNames[j] == SlotsLiteConstants.GameNames.Favorites)
				{
					this.ApplyTransform(scaleSetting);
					flag = true;
					break;
				}
			}
		}
		// Defaults are used only when no setting matched.
		if (!flag)
		{
			this.ApplyTransform(this.defaultSettings);
		}
	}

	private void ApplyTransform(SetTransformBasedOnGame.TransformSetting scaleSetting)
	{
		base.transform.localPosition = scaleSetting.position;
		// Rotation is stored as Euler angles in degrees and turned into a quaternion here.
		base.transform.rotation = Quaternion.Euler(scaleSetting.rotation);
		base.transform.localScale = scaleSetting.scale;
	}

	private void SaveNow(SetTransformBasedOnGame.TransformSetting scaleSetting)
	{
		// Clears the saveNow flag and stores the current local values, so applying this setting
		// later reproduces the current placement.
		scaleSetting.saveNow = false;
		scaleSetting.position = base.transform.localPosition;
		scaleSetting.rotation = base.transform.localRotation.eulerAngles;
		scaleSetting.scale = base.transform.localScale;
	}
}
