using System;
using UnityEngine;

/// <summary>
/// Anchors a replicated currency stat view to an anchor point (intended to the screen bottom left)
///  and holds it disabled until this cloned stat view is enabled.
/// </summary>
public class StatViewReplicator : MonoBehaviour
{
	public GameObject StatViewDuplicateParent;
	public bool matchStatScreenPosition;
	public bool holdDisplayValue;

	private GameObject StatViewDuplicateObject;

	[NonSerialized] public CurrencyStatView StatViewDuplicate;
	private WorldToScreenSpaceAnchor StatsViewAnchor;

	private GameObject _currencyStatView;
	private GameObject CurrentSceneStatView
	{
		get
		{
			if (null == _currencyStatView)
			{
				// Finding by tag each time while null lets the lookup succeed after a scene load
				// destroys the cached object.
				_currencyStatView = GameObject.FindGameObjectWithTag("PlayerCreditsStatView");
			}

			if (null == _currencyStatView)
			{
				// may return null if scene is changing
				return null;
			}

			return _currencyStatView;
		}
	}


	private bool initialized = false;
	private string sceneInitialized = string.Empty;


	// Use this for initialization
	void Awake()
	{
		Init();
	}


	private void Init()
	{
		// reset the stats view to the new scene if the stat view needs to be anchored
		// there may be a better way to handle this
		//   ie. find all stat views after a scene load and do
		//    something to the ones that have to do the anchoring thing
		if (initialized && matchStatScreenPosition && sceneInitialized != Application.loadedLevelName)
		{
			// Keeps the old copy until a new stat view exists, so nothing is destroyed while the
			// scene is still loading.
			if (null == CurrentSceneStatView) { return; }

			Destroy(StatViewDuplicateObject);
			StatsViewAnchor = null;

			initialized = false;
		}

		// the first time this code is run in this scene
		if (initialized) { return; }
		if (null == CurrentSceneStatView) { return; }

		// Cloned next to the original first, then moved, so the copy starts with the original's
		// local setup.
		StatViewDuplicateObject = NGUITools.AddChild(CurrentSceneStatView.transform.parent.gameObject, CurrentSceneStatView);

		// make the default statviewparent this gameobject (optionally set explicitly in inspector)
		if (null == StatViewDuplicateParent)
		{
			StatViewDuplicateParent = this.gameObject;
		}

		// Scale is reset after reparenting because the new parent's scale would otherwise distort
		// the copy.
		StatViewDuplicateObject.transform.parent = StatViewDuplicateParent.transform;
		StatViewDuplicateObject.transform.localScale = Vector3.one;

		// match parent properties
		NGUITools.SetLayer(StatViewDuplicateObject, StatViewDuplicateParent.layer);
		StatViewDuplicateObject.tag = StatViewDuplicateParent.tag;

		if (matchStatScreenPosition)
		{
			var sceneStatViewCamera = CurrentSceneStatView.transform.GetComponentInParent<Camera>();
			var duplicateStatViewCamera = StatViewDuplicateObject.transform.GetComponentInParent<Camera>();

			// The anchor maps the original's world position through its camera into the copy's
			// screen space; doOnce places it a single time.
			StatsViewAnchor = StatViewDuplicateObject.AddComponent<WorldToScreenSpaceAnchor>();
			StatsViewAnchor.anchorTo = CurrentSceneStatView.transform;
			StatsViewAnchor.screenCamera = duplicateStatViewCamera;
			StatsViewAnchor.worldCamera = sceneStatViewCamera;
			StatsViewAnchor.ignoreZ = true;
			StatsViewAnchor.doOnce = true;

			// set the position to 0 (which defaults to where it was set in scene)
			StatViewDuplicateObject.transform.localPosition = new Vector3(StatViewDuplicateObject.transform.localPosition.x,
				StatViewDuplicateObject.transform.localPosition.y, 0);
		}

		// dont anchor it, just put it at zero in local space
		else
		{
			StatViewDuplicateObject.transform.localPosition = Vector3.zero;
		}


		// set to a different stat view panel
		// exclude it from the UIRoot kids calculation (which was causing popups to resize themselves)
		StatViewDuplicateObject.AddComponent<UIPanel>();

		// cache a reference
		StatViewDuplicate = StatViewDuplicateObject.GetComponent<CurrencyStatView>();

		// during an animating stat change, hold the value while the stat views are enabling
		StatViewDuplicate.SetHoldDisplayValue(holdDisplayValue);

		// We dont want the ad free button in this if its there
		var btns = StatViewDuplicateObject.GetComponentsInChildren<ButtonOpenStore>(true);
		if (btns != null && btns.Length > 0)
		{
			for (int i = 0; i < btns.Length; i++)
				NGUITools.Destroy(btns[i].gameObject);
		}

		// Set last, so an early return above leaves the copy uninitialized and the next call
		// retries.
		initialized = true;

		sceneInitialized = Application.loadedLevelName;
	}

	public void SetStatViewActive(bool active, bool holdValueBeforeEnable = false)
	{
		// this call must be manual due to dependance ordering of the anchor and panel
		Init();

		if (null == StatViewDuplicateObject) { return; }

		// enable/disable anchor
		if (null != StatsViewAnchor)
		{
			// A lost anchor target disables the anchor rather than letting it follow a null
			// transform.
			StatsViewAnchor.enabled = StatsViewAnchor.anchorTo != null;

			StatsViewAnchor.doOnce = StatsViewAnchor.anchorTo != null;
		}

		if (holdValueBeforeEnable)
		{
			StatViewDuplicate.SetHoldDisplayValue(true);
		}

		NGUITools.SetActive(StatViewDuplicateObject, active);

		// Unset freeze values
		if (holdValueBeforeEnable)
		{
			// Hold is released 0.15 s after enabling so the number does not animate while the view
			// appears.
			Invoke("DelayedUnSetHoldDisplayValue", 0.15f);
		}
	}

	private void DelayedUnSetHoldDisplayValue()
	{
		StatViewDuplicate.SetHoldDisplayValue(false);
	}

	void OnDisable()
	{
		// Without initialization StatViewDuplicate is null and the calls below would throw.
		if (!initialized) { return; }

		// Drops a pending release, which is done directly on the next line.
		CancelInvoke();

		StatViewDuplicate.SetHoldDisplayValue(false);
		SetStatViewActive(false);
	}

}
