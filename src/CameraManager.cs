/*
 * Swaps which cameras render while an overlay is open. DisableCamerasExcept activates the overlay
 * object and snapshots every enabled camera, plus each one's DragRigidbody, into parallel arrays.
 * After a delay it disables all of them except the overlay's camera. EnableCamerasExcept walks
 * that same snapshot to re-enable them, waits, hides the overlay and clears the current camera and
 * object. The reverse step only has something to restore if a forward step filled the arrays
 * first, and isRunning marks either coroutine as in progress.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CameraManager : MonoBehaviour
{
    /// <summary>
    /// Cached on the first access to Instance; stays null while no CameraManager exists in the
    /// scene.
    /// </summary>
    private static CameraManager mInstance;   
    private Camera currentActiveCamera;
    private GameObject currentActiveGameobject;
    private bool isRunning;
    /// <summary>
    /// Parallel to activeCameras: entry i holds the DragRigidbody on camera i's object, or null.
    /// </summary>
    private DragRigidbody[] activeDragRigidbodies = new DragRigidbody[0];
    private Camera[] activeCameras = new Camera[0];
    
    /// <summary>
    /// Scratch list reused by GetCameraInTransform and cleared before each search.
    /// </summary>
    List<Camera> m_cameraList = new List<Camera>();
    
    public CameraManager() {        
    }

    public static CameraManager Instance
    {
        get
        {
            // The scene is searched again on each access until an instance is found.
            if (mInstance == null)
            {
                mInstance = (CameraManager)FindObjectOfType(typeof(CameraManager));
            }
            return mInstance;
        }
    }

    public Camera CurrentlyActiveCamera
    {
        get { return currentActiveCamera; }
    }

    public GameObject CurrentlyActiveGameObject
    {
        get { return currentActiveGameobject; }
    }

    /// <summary>
    /// Unlike EnableCamerasExcept, a running coroutine only produces a warning here; a second
    /// forward pass still starts and takes a fresh snapshot.
    /// </summary>
    public void DisableCamerasExcept(Camera camException, float delay, GameObject go)
    {
          if (isRunning)
          {
              Debug.LogWarning("YieldOperateForward Coroutine is already running!");
          }
          StartCoroutine(YieldOperateForward(camException, delay, go));
    }

    /// <summary>
    /// Returns false without doing anything while either coroutine is running, and true once the
    /// restore coroutine has started.
    /// </summary>
    public bool EnableCamerasExcept(Camera camException, float delay, GameObject go)
    {
        if (isRunning)
        {
            Debug.LogWarning("YieldOperateReverse Coroutine is already running!");
            return false;
        }

        StartCoroutine(YieldOperateReverse(camException, delay, go));
        return true;
    }

    /// <summary>
    /// Returns the first camera met in a depth-first walk that starts at t itself, so a camera on t
    /// wins over any child's; returns null if there is none.
    /// </summary>
    public Camera GetCameraInTransform(Transform t)
    {
        m_cameraList.Clear();
        RecursivelyAddCameras(t);

        Camera cam = null;
        if (m_cameraList.Count > 0)
        {
            cam = m_cameraList[0];
        }
        else
        {
            Debug.Log("No cameras were found in hierarchy of " + t.name);
        }

        return cam;
    }

    /// <summary>
    /// Pre-order: the node's own Camera is added before its children are visited, in child order.
    /// </summary>
    private void RecursivelyAddCameras(Transform t)
    {
        Camera cam = t.GetComponent<Camera>();
        if (cam != null)
        {
            m_cameraList.Add(cam);
        }

        if (t.childCount > 0)
        {
            foreach (Transform child in t)
            {
                RecursivelyAddCameras(child);
            }
        }
    }

    private IEnumerator YieldOperateForward(Camera cam, float delay, GameObject go)
    {
        Debug.LogWarning("Forward... " + delay);

        isRunning = true;
        // The overlay is activated before the snapshot, so its cameras are included in it; the
        // camera passed in is skipped below by comparison.
        NGUITools.SetActive(go, true);
          
        GetAllActiveCameras();
        // The current camera and object are published at once, before the delay, so callers see
        // the new overlay while the old cameras still render.
        currentActiveCamera = cam;
        currentActiveGameobject = go;
       
        // With an empty snapshot this only pauses one frame; the loop below then has nothing to
        // disable.
        if (activeCameras == null || activeCameras.Length <= 0)
        {
            yield return 0;
        }
        
        yield return new WaitForSeconds(delay);

        // Example: with a snapshot of [main, overlay] and cam = overlay, main and its
        // DragRigidbody are disabled after the delay and overlay keeps rendering.
        for (int i = 0; i < activeCameras.Length; ++i)
        {
            if (activeCameras[i] != null && activeCameras[i] != cam)
            {
                Debug.LogWarning("FORWARD: Deactivating " + NGUITools.GetHierarchy(activeCameras[i].gameObject));
                activeCameras[i].enabled = false;
                if (activeDragRigidbodies[i] != null)
                {
                    activeDragRigidbodies[i].enabled = false;
                }
            }
                
        }
        
        isRunning = false;
    }

    /// <summary>
    /// Restores in the opposite order from the forward pass: the cameras come back first, then the
    /// overlay is hidden after the delay.
    /// </summary>
    private IEnumerator YieldOperateReverse(Camera cam, float delay, GameObject go)
    {
        Debug.LogWarning("Reverse... " + delay);
        isRunning = true;

        if (activeCameras == null || activeCameras.Length <= 0)
        {
            isRunning = false;
            yield return 0;
        }

        // If cam is null, as when TurnOff runs before TurnOn, every non-null camera in the
        // snapshot is re-enabled.
        for (int i = 0; i < activeCameras.Length; ++i)
        {
            if (activeCameras[i] != cam)
            {
                // An entry compares as null once its camera has been destroyed after the snapshot;
                // such entries are logged and skipped.
                if (activeCameras[i] != null)
                {
                    Debug.LogWarning("REVERSE: Activating " + NGUITools.GetHierarchy(activeCameras[i].gameObject));
                    activeCameras[i].enabled = true;
                    if (activeDragRigidbodies[i] != null)
                    {
                        activeDragRigidbodies[i].enabled = true;
                    }
                }
                else
                {
                    Debug.LogWarning("CameraManager activeCamera[" + i + "] is null");
                }
            }
        }

        yield return new WaitForSeconds(delay);
        
        if (go != null)
        {
            NGUITools.SetActive(go, false);
        }

        // These are cleared but the snapshot arrays are kept, so a later reverse pass with no new
        // forward pass reuses the old snapshot.
        currentActiveCamera = null;
        currentActiveGameobject = null;

        isRunning = false;
    }

    /// <summary>
    /// Camera.allCameras lists only enabled cameras, so cameras that were already off when the
    /// overlay opened are not in the snapshot and stay off on restore.
    /// </summary>
    private void GetAllActiveCameras()
    {
        activeCameras = Camera.allCameras;
        activeDragRigidbodies = new DragRigidbody[activeCameras.Length];
        for (int i = 0; i < activeDragRigidbodies.Length; ++i)
        {
            DragRigidbody drb = activeCameras[i].gameObject.GetComponent<DragRigidbody>();
            activeDragRigidbodies[i] = drb; 
        }
    }
}
