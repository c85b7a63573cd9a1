/*
 * Shows up to four upcoming unlocks. Start creates four TimelineItem children in the table, and
 * SetUpTimeLine fills them from FeatureLocker.TimelineFeatures, hiding unused slots and showing a
 * completion message when the list is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class FeatureTimeLine : MonoBehaviour {
	
	int itemCount = 4; //supporting 4 items in the timeline

	public UITable table;
	public GameObject timeLinePrefab;
	public UILabel completeLabel;

	List<TimelineItem> timeLineList = new List<TimelineItem>();

	bool isReady;
	// Use this for initialization
	void Start () 
	{
		CreateItems();
		SetUpTimeLine();
	}
	
	void CreateItems()
	{
		for(int i = 0; i < itemCount; i++)
		{
			GameObject tempObj = NGUITools.AddChild(table.gameObject, timeLinePrefab);
			tempObj.name = "timeline_" + i;
			TimelineItem tItem = tempObj.GetComponent<TimelineItem>();
			timeLineList.Add(tItem);
		}
		
		table.Reposition();
		isReady = true;
	}
	
	public void SetUpTimeLine()
	{
		// FeatureLocker.OnLevelUp can call this before Start has built the items; isReady makes
		// that call a no-op.
		if(!isReady) return;

		if(timeLineList.Count == itemCount && FeatureLocker.Instance != null)
		{
			List<FeatureLocker.LockedFeature> targetFeatures = FeatureLocker.Instance.TimelineFeatures;
			completeLabel.text = targetFeatures.Count > 0 ? string.Empty : "ALL FEATURES UNLOCKED!";
			for(int i = 0; i < itemCount; i++)
			{
				// Slots without an entry are hidden, and entries past the fourth are not shown.
				if(targetFeatures.Count > 0 && i < targetFeatures.Count)
				{
					NGUITools.SetActive(timeLineList[i].gameObject, true);
					FeatureLocker.LockedFeature lockedFeature = targetFeatures[i];
					timeLineList[i].SetUp(lockedFeature.featureName, lockedFeature.unlockLevel, lockedFeature.spriteName, lockedFeature.spriteAtlas);
				}
				else
				{
					NGUITools.SetActive(timeLineList[i].gameObject, false);
					continue;
				}
			}
		}
	}

}
