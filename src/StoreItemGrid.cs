/*
 * On Start, when no buttons are assigned, adds one child from buttonPrefab to the UIGrid for each
 * name in a fixed list of credit packages, up to five. It then flags the grid to reposition.
 */
using UnityEngine;

[RequireComponent(typeof(UIGrid))]
public class StoreItemGrid : MonoBehaviour
{
	public StoreItemButton buttonPrefab;
	public StoreItemButton[] buttons;

	private UIGrid grid;


	void Awake ()
	{
		grid = GetComponent<UIGrid>();
	}

	void Start ()
	{
		if (buttons.Length == 0) 
		{
			PopulateGrid(new string[]{ "slots_credits1", "slots_credits2", "slots_credits3", "slots_credits4", "slots_credits5" }, "credits" );
		}
	}

	void PopulateGrid (string[] data, string itemType)
	{
		Debug.LogError("Every day I'm populatin'");

		// Entries past the fifth are ignored.
		int limit = 5;

		for (int i = 0; i < data.Length; i++ )
		{
			if (i >= limit)
			{
				break;
			}

			GameObject entry = NGUITools.AddChild ( grid.gameObject, buttonPrefab.gameObject );

			StoreItemButton button = entry.GetComponent<StoreItemButton>();

		}

		// The flag lets UIGrid lay out the new children on its next update.
		grid.repositionNow = true;
	}
}
