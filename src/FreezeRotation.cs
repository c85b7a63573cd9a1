/*
 * Resets the object's world rotation to identity every frame.
 */
using UnityEngine;

public class FreezeRotation : MonoBehaviour {

    public FreezeRotation() {}
    
	void Update () {
        gameObject.transform.rotation = Quaternion.identity;
	}
}
