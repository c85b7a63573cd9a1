using UnityEngine;

public class HideObject : MonoBehaviour {
	public FeatureCreeper featureCreep;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame; once hidden, Update stops, so the object never shows itself again.
		if(featureCreep.GetFeatureName().Equals("CLUBS") && UIClub.UserIsClubsNoob)
		{
			gameObject.SetActive(false);
		}
	}
}
