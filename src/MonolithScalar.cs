/*
 * Scales this object uniformly by the UIRoot's manualHeight divided by height. For example, a
 * manualHeight of 720 with height 1080 gives 0.667. The scale is recomputed on RaiseLayoutChanged
 * events from UISavedLayoutsManager, when manualHeight changes, or once when refreshNow is set,
 * and this also runs in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MonolithScalar : MonoBehaviour
{
	public void HandleOnLayoutChanged(IEventObject obj)
	{
		float scaleFactor = root.manualHeight / height;
		transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
	}

	private void Start()
	{
		root = NGUITools.GetRoot(this.gameObject).GetComponent<UIRoot>();
        EventExtension.AddEventListener(gameObject,"RaiseLayoutChanged",UISavedLayoutsManager.Instance.gameObject, HandleOnLayoutChanged);
	    // Applies the scale at once instead of waiting for the first event.
	    HandleOnLayoutChanged(null);
	}
    private void OnDestroy()
    {
        // At teardown the manager may already be gone, so the listener is removed only while it
        // still exists.
        if (null != gameObject && null != UISavedLayoutsManager.Instance && null != UISavedLayoutsManager.Instance.gameObject )
        {
	        EventExtension.RemoveEventListener(gameObject,"RaiseLayoutChanged",UISavedLayoutsManager.Instance.gameObject, HandleOnLayoutChanged);
        }
    }


	public float height = 1080f;

	public float scale = 1f;

	private UIRoot root;

	private float cachedManualHeight;

	

	private void Update()
	{
		// cachedManualHeight starts at 0, so the first Update recomputes once more and records the
		// height.
		if (cachedManualHeight != root.manualHeight)
		{
			HandleOnLayoutChanged(null);
			cachedManualHeight = root.manualHeight;
		}

		if (refreshNow)
		{
			refreshNow = false;
			HandleOnLayoutChanged(null);
		}
	}

	public bool refreshNow = false;
}
