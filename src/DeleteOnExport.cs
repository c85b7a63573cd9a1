/*
 * Carries a flag, on by default, that marks this object and its children for deletion on export.
 */
using UnityEngine;

public class DeleteOnExport : MonoBehaviour {
	[Header("Warning: This node & children will be deleted when exporting through the Root Export system")]
	[Space(20)]
	public bool deleteOnExport = true;
}
