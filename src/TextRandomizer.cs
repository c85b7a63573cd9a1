/*
 * Sets the attached UILabel's text to a random entry of possibleText on Awake and on each
 * RandomizeText call.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class TextRandomizer : MonoBehaviour {
	[SerializeField] string[] possibleText;
	
	void Awake() {
		RandomizeText();
	}

	public void RandomizeText() {
		// The int overload excludes the upper bound, so three strings give index 0, 1 or 2.
		int randomIndex = Random.Range(0, possibleText.Length);
		gameObject.GetComponent<UILabel>().text = possibleText[randomIndex];
	}
}
