/*
 * Checks that features unlock by player level, that FeatureCreeper objects appear once their
 * feature unlocks, and that a level-up queues the feature popup. It also checks the timeline of
 * upcoming unlocks and chest milestones. BuildLobby assembles the locker and timeline on inactive
 * objects and turns them on only once every field is set. LevelUpTo then goes through the game's
 * real experience and level-up code, so later assertions see the same popups and events a player
 * would.
 */
using UnityEngine;
using Xunit;

public class FeatureTests : GameTest
{
	/// <summary>
	/// Counts OnClick messages on the button's child, so a test can see that launching a feature
	/// clicked the button.
	/// </summary>
	class ClickCounter : MonoBehaviour
	{
		public int clicks;

		void OnClick()
		{
			clicks++;
		}
	}

	FeatureLocker locker;
	FeatureTimeLine timeline;
	GameObject scrapbookButton;

	void BuildLobby()
	{
		StartApp(VPokerApp.GameNames.VideoPoker);
		Program.BuildWindows();
		GameObject lockerObject = new GameObject("FeatureLocker");
		// Components added to an inactive object do not run their startup code until it is
		// activated, so the prefabs and feature list below are in place first.
		lockerObject.SetActive(false);
		locker = lockerObject.AddComponent<FeatureLocker>();
		locker.continuousTimeLine = true;
		locker.featurePopUpPrefab = Resources.Load("prefabs/FeaturePopUp") as GameObject;
		locker.milestonePrefab = Resources.Load("prefabs/ChestMilestone") as GameObject;
		// SCRAPBOOKS unlocks at level 3 and has launchOptions set, so its popup can launch it.
		// HAPPY HOUR unlocks at level 6.
		locker.featureList.Add(new FeatureLocker.LockedFeature { featureName = "SCRAPBOOKS", unlockLevel = 3, displaysPopUp = true, launchOptions = true, onTimeLine = true });
		locker.featureList.Add(new FeatureLocker.LockedFeature { featureName = "HAPPY HOUR", unlockLevel = 6, displaysPopUp = true, onTimeLine = true });
		GameObject timelineObject = new GameObject("Timeline");
		timelineObject.SetActive(false);
		timeline = timelineObject.AddComponent<FeatureTimeLine>();
		timeline.table = new GameObject("table").AddComponent<UITable>();
		timeline.timeLinePrefab = Resources.Load("prefabs/TimelineItem") as GameObject;
		timeline.completeLabel = new GameObject("complete").AddComponent<UILabel>();
		locker.featureTimeLine = timeline;
		lockerObject.SetActive(true);

		scrapbookButton = new GameObject("ScrapbookButton");
		scrapbookButton.SetActive(false);
		scrapbookButton.AddComponent<FeatureCreeper>().featureName = "SCRAPBOOKS";
		GameObject icon = new GameObject("icon");
		icon.transform.parent = scrapbookButton.transform;
		icon.AddComponent<ClickCounter>();
		scrapbookButton.SetActive(true);
		timelineObject.SetActive(true);
		// Two frames let the newly activated objects run their start code and first update.
		Host.Step(Host.FrameSeconds * 2);
	}

	void LevelUpTo(int level)
	{
		// The player is set one level below the target with zero experience, and Economy is set to
		// that level. Granting exactly Economy.xpNeeded then takes the normal level-up path. For
		// example, LevelUpTo(3) starts at level 2 and levels to 3.
		App.Player.level = level - 1;
		Economy.setLevel(level - 1);
		App.Player.experience = 0;
		GameController.GrantExpCheckForLevelup(Economy.xpNeeded);
	}

	[Fact]
	public void UnlocksFollowTheLevelAndShowTheirCreepers()
	{
		BuildLobby();
		Assert.False(FeatureLocker.IsFeatureUnlocked("SCRAPBOOKS"));
		// A name missing from the list counts as locked unless a level is given; with level 1 it
		// counts as unlocked. SCRAPBOOKS stays locked at level 1 because it needs level 3.
		Assert.False(FeatureLocker.IsFeatureUnlocked("NOT LISTED"));
		Assert.True(FeatureLocker.IsFeatureUnlocked("NOT LISTED", 1));
		Assert.False(FeatureLocker.IsFeatureUnlocked("SCRAPBOOKS", 1));
		// While SCRAPBOOKS is locked, its FeatureCreeper keeps the button hidden.
		Assert.False(scrapbookButton.activeSelf);

		LevelUpTo(3);

		Assert.True(FeatureLocker.IsFeatureUnlocked("SCRAPBOOKS"));
		Assert.True(scrapbookButton.activeSelf);
	}

	[Fact]
	public void ReachingTheUnlockLevelQueuesThePopupWhoseLaunchClicksTheFeature()
	{
		BuildLobby();
		LevelUpTo(3);
		Host.Step(Host.FrameSeconds);
		// The level-up popup is shown first; turning it off lets the queued feature popup become
		// the current window two frames later.
		ConnectionlessPopupManager.GetWindow<LevelupPopup>().gameObject.SetActive(false);
		Host.Step(Host.FrameSeconds * 2);

		FeaturePopUp popup = Object.FindObjectOfType<FeaturePopUp>();
		Assert.Equal("FeaturePopUp(Clone)", AbstractWindowsManager.Instance.DebugGetCurrentWindowName());
		Assert.Equal("SCRAPBOOKS", popup.titleLabel.text);
		popup.LaunchFeature();

		Assert.Equal(1, scrapbookButton.GetComponentInChildren<ClickCounter>().clicks);
	}

	[Fact]
	public void TimelineShowsTheNextFourUnlocksAndEveryTenthLevelOffersAChest()
	{
		BuildLobby();
		TimelineItem[] items = timeline.table.GetComponentsInChildren<TimelineItem>();
		// The four items are the two listed features at levels 3 and 6, then chest milestones at
		// 10 and 20.
		Assert.Equal(4, items.Length);
		Assert.Equal("SCRAPBOOKS", items[0].featureLabel.text);
		Assert.Equal("6", items[1].levelLabel.text);
		Assert.Equal("10", items[2].levelLabel.text);
		Assert.Equal("20", items[3].levelLabel.text);

		LevelUpTo(10);
		// After reaching level 10 the same first item now reads 20, so the existing items are
		// refilled rather than replaced.
		Assert.Equal("20", items[0].levelLabel.text);
		Host.Step(Host.FrameSeconds);
		ConnectionlessPopupManager.GetWindow<LevelupPopup>().gameObject.SetActive(false);
		Host.Step(Host.FrameSeconds * 2);
		// At level 10 a chest milestone popup waits behind the level-up popup, just as the feature
		// popup does.
		Assert.Equal("ChestMilestone(Clone)", AbstractWindowsManager.Instance.DebugGetCurrentWindowName());
	}
}
