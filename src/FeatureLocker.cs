/*
 * Keeps a configurable list of features gated by player level and answers whether each is
 * unlocked, comparing against a level it caches on the OnDataReady and OnLevelUp notifications. On
 * data ready it fires the check event with true, then hands the pending featureToLaunch to launch
 * listeners. On level-up it fires the check event with false, queues unlock pop-ups and a
 * milestone pop-up through the windows manager, and refreshes the timeline. The timeline reads
 * TimelineFeatures, which lists upcoming features in level order and, in continuous mode, pads
 * them to four entries with milestone placeholders every milestoneLevelGap levels.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class FeatureLocker : MonoBehaviour
{	
	public string milestoneSpriteName = "gift2";
	/// <summary>
	/// Spacing of milestone levels; milestones fall on multiples of this value, and it must not be
	/// zero because LevelThresholdFromLevel takes a remainder by it.
	/// </summary>
	public int milestoneLevelGap = 10;

	/// <summary>
	/// When true, milestone placeholders are padded into the timeline and milestone pop-ups can
	/// appear; when false the timeline holds only real features.
	/// </summary>
	public bool continuousTimeLine;

	public GameObject milestonePrefab;
	public FeatureTimeLine featureTimeLine;
	public GameObject featurePopUpPrefab;

	/// <summary>
	/// Lookups by name return the first entry with a matching featureName, so a duplicate name is
	/// shadowed by the earlier entry.
	/// </summary>
	public List<LockedFeature> featureList = new List<LockedFeature>();
	
	private static FeatureLocker mInstance;
	private Transform rootNode;
	/// <summary>
	/// Cached copy of App.Player.level, written in OnDataReady and OnLevelUp; it is 0 before either
	/// has run.
	/// </summary>
	private int playerLevel;
	//required for launching directly to a feature
	//permits for all things to be initialized first before launching a feature
	public static string featureToLaunch = string.Empty;
	
	/// <summary>
	/// Raised with true after data is ready and with false after each level-up.
	/// </summary>
	public static event CheckFeatures CheckFeatureCreepers;
	/// <summary>
	/// Raised from OnDataReady with the current featureToLaunch.
	/// </summary>
	public static event LaunchFeatures LaunchFeatureCreepers;
	private int milestoneReward = 2000; //use if milestone level up reward is to return a bonus package

	/// <summary>
	/// Finds the scene's FeatureLocker on first access and caches it; when none exists it returns
	/// null, logging a warning only in the editor, so callers must handle null.
	/// </summary>
	public static FeatureLocker Instance
	{
		get 
		{ 
			if (mInstance == null) 
			{
				mInstance = (FeatureLocker)FindObjectOfType(typeof(FeatureLocker));
				if (mInstance == null && Application.isEditor)
				{
					UnityEngine.Debug.LogWarning("[FEATURE LOCKER] FeatureLocker object is not in the scene and something is trying to access it. If this message shows up before playing the game then it is most likely caused by a FeatureCreeper in the scene looking for the FeatureLocker");
				}
			}
			return mInstance; 
		}
	}
	
	/// <summary>
	/// Uses the configured unlockLevel when featureName is in the list, otherwise
	/// defaultUnlockLevel. With a locker present it compares against the cached PlayerLevel, which
	/// is 0 before OnDataReady, so a level-5 feature reads as locked until then; without a locker
	/// it reads App.Player.level directly.
	/// </summary>
	public static bool IsFeatureUnlocked(string featureName, int defaultUnlockLevel)
	{
		int unlockLevel = defaultUnlockLevel;
		if(Instance != null)
		{
			LockedFeature tempFeature = Instance.GetFeatureFromName(featureName);
			if(tempFeature != null)
			{
				unlockLevel = tempFeature.unlockLevel;
			}
		}
		if(null != Instance)
			return Instance.PlayerLevel >= unlockLevel;
		
		return (App.Player.level >= unlockLevel);
	}
	
	/// <summary>
	/// Unknown names return false; a known name passes its own unlockLevel, so the fallback level
	/// in the other overload is not reached here.
	/// </summary>
	public static bool IsFeatureUnlocked(string featureName)
	{
		LockedFeature tempFeature = Instance.GetFeatureFromName(featureName);
		if(tempFeature == null)
		{
			return false;
		}
		return IsFeatureUnlocked(featureName, tempFeature.unlockLevel);
	}

	private bool justLaunchedFeature;
	public bool JustLaunchedFeature{get {return justLaunchedFeature;}}
	public int PlayerLevel {get{return playerLevel;} }

	/// <summary>
	/// Creepers that can launch a feature at once; LaunchingFeature forwards only to one whose
	/// featureName matches exactly.
	/// </summary>
	List<FeatureCreeper> registeredLaunchCreeps = new List<FeatureCreeper>();
	public List<FeatureCreeper> RegisteredLaunchCreeps {get{return registeredLaunchCreeps;} set{registeredLaunchCreeps=value;}}

	/// <summary>
	/// Registration happens in Awake so it is in place before any Start runs.
	/// </summary>
	private void Awake()
	{
		NotificationCenter.DefaultCenter.AddObserver(this, "OnDataReady");
		NotificationCenter.DefaultCenter.AddObserver(this, "OnLevelUp");
	}
	
	/// <summary>
	/// CheckForPopUps parents its pop-ups to rootNode, so it depends on Start having run.
	/// </summary>
	private void Start()
	{
		rootNode = AbstractWindowsManager.Instance.transform;
	}

	/// <summary>
	/// The check event runs before the launch event, so listeners have evaluated their lock state
	/// by the time they receive featureToLaunch; an empty name is passed when no launch is pending.
	/// </summary>
	private void OnDataReady()
	{
		playerLevel = App.Player.level;

		if(CheckFeatureCreepers != null) CheckFeatureCreepers(true);

		//if the event is listening, invoke it with the feature name
		if(LaunchFeatureCreepers != null) LaunchFeatureCreepers(featureToLaunch);
	}
	
	/// <summary>
	/// The cached level is refreshed first because CheckForPopUps and TimelineFeatures both compare
	/// against it.
	/// </summary>
	private void OnLevelUp()
	{
		playerLevel = App.Player.level;
		if(CheckFeatureCreepers != null) CheckFeatureCreepers(false);
		
		CheckForPopUps();
		if(featureTimeLine != null) featureTimeLine.SetUpTimeLine();
	}
	
	/// <summary>
	/// Linear scan returning the first feature whose name matches exactly, or null.
	/// </summary>
	public LockedFeature GetFeatureFromName(string featureName)
	{
		LockedFeature tempFeature = null;
		for(int i = 0; i < featureList.Count; i++)
		{
			if(featureList[i].featureName == featureName)
			{
				tempFeature = featureList[i];
				break;
			}
		}
		
		return tempFeature;
	}
	
	/// <summary>
	/// Scans the whole list without stopping early; true if any entry matches.
	/// </summary>
	public bool HasFeature(string feature)
	{
		bool hasFeature = false;
		foreach(LockedFeature tempFeature in featureList)
		{
			if(tempFeature.featureName == feature)
			{
				hasFeature = true;	
			}
		}
		return hasFeature;
	}
	
	/// <summary>
	/// Queues a pop-up for each feature that unlocks exactly at the new level and has displaysPopUp
	/// set. A skipped level gets nothing: jumping from 4 to 6 shows no pop-up for a level-5
	/// feature.
	/// </summary>
	private void CheckForPopUps()
	{
		// Highest unlockLevel among pop-up features; a milestone only appears once the player is
		// above all of them.
		int maxLevelHit = 0;
		for(int i = 0; i < featureList.Count; i++)
		{
			LockedFeature tempFeature = featureList[i];
			//check if anything is launched at this level
			if(tempFeature.unlockLevel == playerLevel && tempFeature.displaysPopUp)
			{
				//create feature popup. adding 600 because depth is relative
				GameObject popup = NGUITools.AddChild(rootNode.gameObject, featurePopUpPrefab);
				popup.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
				// Created inactive and handed to the windows manager queue rather than shown here.
				NGUITools.SetActive(popup, false);
				popup.transform.localPosition = new Vector3(0, 18, -600);
				FeaturePopUp fpopUp = popup.GetComponent<FeaturePopUp>();
				fpopUp.SetUp(tempFeature.featureName, tempFeature.spriteName, tempFeature.spriteAtlas, tempFeature.launchOptions, tempFeature.GetLocalizedInfoFromKey, tempFeature.showWarning);
				// Pop-ups with launch options are queued at DefaultPriorityIndex + 4, others at +
				// 2, the same as the milestone.
				if(tempFeature.launchOptions)
				{
					AbstractWindowsManager.Instance.AddToQueue(popup, WindowsManager.WindowAttributes.DefaultPriorityIndex + 4);
				}
				else
				{
					AbstractWindowsManager.Instance.AddToQueue(popup, WindowsManager.WindowAttributes.DefaultPriorityIndex + 2);
				}
			}
			
			if(tempFeature.displaysPopUp && tempFeature.unlockLevel > maxLevelHit)
				maxLevelHit = tempFeature.unlockLevel;
		}
		
		//check for milestone
		if(featureTimeLine != null && continuousTimeLine && playerLevel > maxLevelHit && playerLevel == LevelThresholdFromLevel(playerLevel) - milestoneLevelGap)
		{
			// Reached only when the level is itself a multiple of the gap: LevelThresholdFromLevel
			// gives the next multiple above, so with gap 10, level 30 gives 40 − 10 = 30 and
			// qualifies, while level 35 gives 40 − 10 = 30 and does not.
			GameObject milestoneEV = NGUITools.AddChild(rootNode.gameObject, milestonePrefab);
			NGUITools.SetActive(milestoneEV, false);
			milestoneEV.transform.localPosition = new Vector3(0, 0, -600);
			ChestMilestone milestone = milestoneEV.GetComponent<ChestMilestone>();
			AbstractWindowsManager.Instance.AddToQueue(milestoneEV, WindowsManager.WindowAttributes.DefaultPriorityIndex + 2);
		}
	}

	/// <summary>
	/// Stores launchName in the static featureToLaunch so OnDataReady can pass it on later, and
	/// launches at once through a registered creeper with that featureName; with no match nothing
	/// else happens now.
	/// </summary>
	public void LaunchingFeature(string launchName)
	{
		featureToLaunch = launchName;
		justLaunchedFeature = true;

		if(registeredLaunchCreeps.Count > 0) //only call if it has registered creepers 
		{
			FeatureCreeper creeper = FindLaunchFeature(launchName);
			if(creeper != null)
			creeper.LaunchFeature(launchName);
		}
	}

	/// <summary>
	/// First registered creeper whose featureName equals launchName, or null.
	/// </summary>
	private FeatureCreeper FindLaunchFeature(string launchName)
	{
		FeatureCreeper creeper = null;

		if(registeredLaunchCreeps.Count > 0)
		{
			for(int i = 0; i < registeredLaunchCreeps.Count; i++)
			{
				if(registeredLaunchCreeps[i].featureName == launchName)
				{
					creeper = registeredLaunchCreeps[i];
					break;
				}
			}
		}
		return creeper;
	}

	/// <summary>
	/// Builds a new list on each read: features above the cached level with onTimeLine set, then,
	/// in continuous mode, milestones until there are four, all sorted by unlockLevel. Padding
	/// starts above the last collected feature in featureList order, or above the player level.
	/// With gap 10 and level 23: no features gives 30, 40, 50, 60; one feature at 27 gives 27, 30,
	/// 40, 50.
	/// </summary>
	public List<LockedFeature> TimelineFeatures
	{
		get
		{
			List<LockedFeature> fList = new List<LockedFeature>();

			for(int i = 0; i < featureList.Count; i++)
			{
				if(featureList[i].unlockLevel > playerLevel && featureList[i].onTimeLine)
				{
					fList.Add(featureList[i]);
				}
			}
			
			//populate to fill timeline - hardcoded to a count of four for now
			if(fList.Count < 4 && continuousTimeLine)
			{
				int currentCount = 4 - fList.Count; //get remainder
				int hitLevel = fList.Count > 0 ? LevelThresholdFromLevel(fList[fList.Count-1].unlockLevel) : LevelThresholdFromLevel(playerLevel);
				
				for(int i = 0; i < currentCount; i++)
				{
					fList.Add(CreateMileStone(hitLevel));
					hitLevel += milestoneLevelGap;
				}
				
			}
			
			if(fList != null)
				fList.Sort((x, y) => 
				x.unlockLevel.CompareTo(y.unlockLevel));
			
			return fList;
		}
	}
	
	/// <summary>
	/// Placeholder entry with an empty featureName and no atlas, so TimelineItem shows no label
	/// text and keeps its current atlas.
	/// </summary>
	LockedFeature CreateMileStone(int hitLevel)
	{
		LockedFeature lf = new LockedFeature();
		lf.unlockLevel = hitLevel;
		lf.spriteName = milestoneSpriteName;
		lf.featureName = string.Empty;
		
		return lf;
	}
	
	/// <summary>
	/// Next multiple of milestoneLevelGap strictly above lvl: with gap 10, 23 gives 30 and 30 gives
	/// 40.
	/// </summary>
	int LevelThresholdFromLevel(int lvl)
	{
		return lvl + (milestoneLevelGap - (lvl % milestoneLevelGap));
	}

	/// <summary>
	/// Serializable so featureList entries are stored with the component.
	/// </summary>
	[Serializable]
	public class LockedFeature
	{
		public enum InfoKey		{NONE, COUPONS, HAPPYHOUR, LEADERBOARDS, SCRAPBOOKS, TOURNAMENTS, CLUBS}
		public string featureName = string.Empty;
		public string spriteName = string.Empty;
		public UIAtlas spriteAtlas;
		public int unlockLevel;
		public bool displaysPopUp;
		public bool launchOptions;
		public bool showWarning;
		public InfoKey localizeInfoKey;
		public bool onTimeLine;

		private string couponsInfo, dailyGoalsInfo, happyHourInfo, leaderboardInfo, scapbookInfo, tournamentInfo, clubInfo;
		private bool isLocalized;

		/// <summary>
		/// Localizes all info strings on the first read for this instance, then picks the one for
		/// localizeInfoKey; NONE yields an empty string.
		/// </summary>
		public string GetLocalizedInfoFromKey
		{
			get
			{
				if(!isLocalized)
					initLocalization();

				string info = string.Empty;
				switch(localizeInfoKey)
				{
				case InfoKey.COUPONS:
					info = couponsInfo;
					break;
				case InfoKey.HAPPYHOUR:
					info = happyHourInfo;
					break;
				case InfoKey.LEADERBOARDS:
					info = leaderboardInfo;
					break;
				case InfoKey.SCRAPBOOKS:
					info = scapbookInfo;
					break;
				case InfoKey.TOURNAMENTS:
					info = tournamentInfo;
					break;
				case InfoKey.CLUBS:
					info = clubInfo;
					break;
				}
				return info;
			}
		}

		public void initLocalization()
		{
			couponsInfo = Localization.Localize("feature_coupons");
			dailyGoalsInfo = Localization.Localize("feature_daily_goals");
			happyHourInfo = Localization.Localize("feature_happy_hour");
			leaderboardInfo = Localization.Localize("feature_leaderboards");
			scapbookInfo = Localization.Localize("feature_scrapbooks_currency");
			tournamentInfo = Localization.Localize("feature_tournaments");
			clubInfo = Localization.Localize("feature_locker_clubs");
			isLocalized = true;
		}


	}

	/// <summary>
	/// True once the player's total purchases exceed zero.
	/// </summary>
	public static bool PlayerIsPurchaser{get{return (App.Player.TotalPurchase > 0);}}

	//event delegates
	public delegate void CheckFeatures(bool init);
	public delegate void LaunchFeatures(string name);
}
