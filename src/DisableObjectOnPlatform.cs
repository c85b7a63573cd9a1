/*
 * When enabled, sets this object's active state to setToValue if ANDROID is in platformsToDisable;
 * the other listed platforms change nothing.
 */
using UnityEngine;

public class DisableObjectOnPlatform : MonoBehaviour {
    
    public Platform[] platformsToDisable;
    public bool setToValue;

    void Start () {
	}

    void OnEnable () {
        foreach(Platform plat in platformsToDisable)
        {
            switch (plat)
            {
                case Platform.IOS:
                    break;
                case Platform.ANDROID:
                    // A repeated ANDROID entry repeats the same call.
                    NGUITools.SetActive(gameObject, setToValue);
                    break;
                case Platform.KINDLE:
                    break;
                case Platform.DESKTOP:
                    break;
            }
        }
    }

    void Update () {
	}

    public enum Platform
    {
        IOS, KINDLE, ANDROID, DESKTOP
    }
}
