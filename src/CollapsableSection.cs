using UnityEngine;

/// <summary>
/// A section of the debug panel whose contents table folds open and shut.
/// </summary>
public class CollapsableSection : MonoBehaviour
{
	public UITable contentsTable;
}
