using UnityEngine;

/// <summary>
/// Lays its active children in a row centred on itself, cellWidth apart.
/// </summary>
public class UICenterableGrid : MonoBehaviour
{
	public float cellWidth = 100f;

	public void Reposition()
	{
		int count = 0;
		foreach (Transform child in transform)
		{
			count += child.gameObject.activeSelf ? 1 : 0;
		}
		int index = 0;
		foreach (Transform child in transform)
		{
			if (child.gameObject.activeSelf)
			{
				child.localPosition = new Vector3((index - (count - 1) / 2f) * cellWidth, 0f, child.localPosition.z);
				index++;
			}
		}
	}
}
