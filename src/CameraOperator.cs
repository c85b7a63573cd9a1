/*
 * Attached to an overlay that owns a camera. Enabling it asks CameraManager to make that camera
 * the only active one after openDelay seconds. Turning it off asks the manager to restore the
 * other cameras and hide this object after closeDelay seconds.
 */
using UnityEngine;

public class CameraOperator : MonoBehaviour
{
    /// <summary>
    /// Set by TurnOn; until then it is null, and TurnOff then restores every snapshotted camera.
    /// </summary>
    private Camera camera;
    public bool ignoreOnEnable = false;
	
    public float openDelay = 0.7f;
	public float closeDelay = 0.1f;
    
    public CameraOperator() {		
    }

    void OnEnable()
    {
		// Set ignoreOnEnable when the object is activated for other reasons and TurnOn will be
		// called explicitly.
		if (!ignoreOnEnable) {
        	TurnOn();
		}		
    }

    public void TurnOn()
    {
        if (CameraManager.Instance == null)
        {
            Debug.LogError("CameraManager is missing from " + Application.loadedLevelName + ". Please check if it exists and/or add one. :3");
        }
        else
        {            
            NGUITools.SetActive(gameObject, true);
            // Only the first camera found in this object's hierarchy is kept as the exception.
            camera = CameraManager.Instance.GetCameraInTransform(this.transform);
			CameraManager.Instance.DisableCamerasExcept(camera, openDelay, gameObject);
        }
    }
	
    public bool TurnOff()
    {
        if (CameraManager.Instance == null)
        {
            Debug.LogError("CameraManager is missing from " + Application.loadedLevelName + ". Please check if it exists and/or add one. :3");
            return false;
        }
        // Returns false when the manager refused because a transition is still running.
        return CameraManager.Instance.EnableCamerasExcept(camera, closeDelay, gameObject);
    }
    
    public void TurnOffImmediate() {
        if (CameraManager.Instance == null) {
            Debug.LogError("CameraManager is missing from " + Application.loadedLevelName + ". Please check if it exists and/or add one. :3");
            return;
        }
        
        // Same as TurnOff with no delay, but the manager's true/false result is not passed back.
        CameraManager.Instance.EnableCamerasExcept(camera, 0f, gameObject);
    }
}
