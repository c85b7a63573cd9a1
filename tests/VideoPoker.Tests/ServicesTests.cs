/*
 * Checks the game's links to outside services and settings screens: rewarded videos and the
 * low-credits video offer, ratings and inviter prompts, contact invites, Facebook login, support
 * mail and help pages, achievements, sound and notification toggles, language choice, data-bound
 * labels and tabs. Start brings up the video poker app with its windows. The service calls write
 * what they would do to the log or to static fields, and the tests read those back.
 */
using System.IO;
using pririto.plugins;
using UnityEngine;
using Xunit;

public class ServicesTests : GameTest
{
	void Start()
	{
		StartApp(VPokerApp.GameNames.VideoPoker);
		Program.BuildWindows();
	}

	[Fact]
	public void WatchedVideoDoublesTheNextWinAndLowCreditsOfferTheVideos()
	{
		Start();
		GameController game = Program.BuildTable();
		Host.Step(Host.FrameSeconds);
		// Triggering incentive ads opens the watch-videos popup; clicking a watch button closes it
		// and requests one more video.
		game.TriggerIncentiveAds();
		Host.Step(Host.FrameSeconds);
		WatchVideosPopupStandalone videos = ConnectionlessPopupManager.GetWindow<WatchVideosPopupStandalone>();
		Assert.True(videos.gameObject.activeSelf);
		int requests = AdsWrapper.videoRequests;

		Host.Click(new GameObject("WatchVideo").AddComponent<WatchVideoButton>().gameObject);
		Assert.False(videos.gameObject.activeSelf);
		Assert.Equal(requests + 1, AdsWrapper.videoRequests);
		// Hand type 5, the Full House choice in the debug tools, is dealt and all five cards are
		// held so the second deal pays. With the watched video the win reads 70.
		game.debugHandType = 5;
		Host.Click(GameObject.Find("DealButton"));
		Host.Step(1f);
		for (int card = 1; card <= 5; card++)
		{
			Host.Click(GameObject.Find("Hold" + card));
		}
		Host.Click(GameObject.Find("DealButton"));
		Assert.Equal("70", game.winLabel.text);

		Host.Step(3f);
		// Adding minus the balance plus 3 leaves exactly 3 credits. Adding 5 more gives 8, and
		// after that round the threshold of 5 brings the video offer back.
		App.Player.AddCredits(-App.Player.credits + 3);
		game.lowCreditsThreshold = 5;
		game.debugHandType = 10;
		App.Player.AddCredits(5);
		Host.Click(GameObject.Find("DealButton"));
		Host.Step(1f);
		for (int card = 1; card <= 5; card++)
		{
			Host.Click(GameObject.Find("Hold" + card));
		}
		Host.Click(GameObject.Find("DealButton"));
		Host.Step(3f);
		Assert.True(videos.gameObject.activeSelf);
	}

	[Fact]
	public void RatingPromptFollowsItsRulesRatesCountsCancelsAndPaysFeedback()
	{
		Start();
		App.Player.level = 3;
		// At level 3 enabling the flow records no prompt time, so the prompt did not run.
		RatingsFlow flow = ConnectionlessPopupManager.EnableWindow<RatingsFlow>(128, false);
		Assert.False(PlayerPrefs.HasKey("ratings_last_prompted"));

		App.Player.level = 4;
		// Toggling the object off and on reruns its enable logic at level 4, which now opens the
		// are-you-enjoying window.
		flow.gameObject.SetActive(false);
		flow.gameObject.SetActive(true);
		Assert.True(((GameObject)GetField(flow, "AreYouEnjoyingWindow")).activeSelf);
		// Submitting feedback and then collecting the receipt pays 200 credits, taking 1000 to
		// 1200, and closes the flow.
		flow.SendMessage("submittedFeedback");
		flow.SendMessage("collectedReceipt");
		Assert.Equal(1200m, App.Player.credits);
		Assert.False(flow.gameObject.activeSelf);

		PlayerPrefs.DeleteKey("ratings_last_prompted");
		// The last-prompted key is deleted after each cancel so the timing rule does not block the
		// next showing. Three cancels then stop the prompt.
		for (int i = 0; i < 3; i++)
		{
			flow.gameObject.SetActive(true);
			flow.SendMessage("cancel");
			PlayerPrefs.DeleteKey("ratings_last_prompted");
		}
		Assert.False(RatingsFlow.CanShowRatingPrompt);

		// Zeroing the cancel count reopens the prompt. Opening the store logs the store URL and
		// marks the app as rated.
		PlayerPrefs.SetInt("ratings_times_canceled", 0);
		flow.gameObject.SetActive(true);
		flow.SendMessage("openStore");
		Assert.Contains("OpenURL: market://details?id=com.vendor.videopoker", log.ToString());
		Assert.True(RatingsFlow.HasRatedApp);
	}

	[Fact]
	public void InviterPromptNeedsContactsAndItsLevel()
	{
		Start();
		App.Player.level = 6;
		// Level 6 with the app already rated still needs at least one contact, which contacts.json
		// in the data path supplies.
		PlayerPrefs.SetInt("ratings_has_rated", 1);
		Assert.False(RatingsFlow.CanShowInviterPrompt);
		File.WriteAllText(Path.Combine(dataPath, "contacts.json"), "[\"ann@example.org\"]");
		Assert.True(RatingsFlow.CanShowInviterPrompt);

		RatingsFlow flow = ConnectionlessPopupManager.EnableWindow<RatingsFlow>(128, false);
		Assert.True(((GameObject)GetField(flow, "WouldYouRecommendWindow")).activeSelf);
		// Showing the recommend window once makes the inviter prompt unavailable afterwards.
		Assert.False(RatingsFlow.CanShowInviterPrompt);
	}

	[Fact]
	public void InviteHandsTheRecommenderAddressToContactsOrShowsNoContacts()
	{
		Start();
		GameObject button = new GameObject("Invite");
		button.AddComponent<UIInviteFriendsSocialViralButton>();

		// With no contacts file the button opens the no-contacts popup; once one contact exists,
		// it logs an invite to that contact.
		Host.Click(button);
		Host.Step(Host.FrameSeconds);
		Assert.True(ConnectionlessPopupManager.GetWindow<NoContactsFoundPopup>().gameObject.activeSelf);

		File.WriteAllText(Path.Combine(dataPath, "contacts.json"), "[\"ann@example.org\"]");
		Host.Click(button);
		Assert.Contains("Invite to 1 contacts: I think you'll like this game: https://games.vendor.example/videopoker", log.ToString());
	}

	[Fact]
	public void FacebookButtonShowsWhileLoginIsOfferedAndPerformsIt()
	{
		Start();
		// An offered login task keeps the button visible. The click and the following resume from
		// pause complete the login, clear the task and hide the button.
		FacebookPlugin.AvailableTask = "task_login";
		GameObject button = new GameObject("Facebook");
		button.AddComponent<ConnectToFacebook>();
		Assert.True(button.activeSelf);

		Host.Click(button);
		Host.Pause(false);

		Assert.Equal(string.Empty, FacebookPlugin.AvailableTask);
		Assert.False(button.activeSelf);
	}

	[Fact]
	public void SupportMailGoesToTheAddressForTheSpendWithTheDeviceDetails()
	{
		Start();
		GameObject button = new GameObject("Email");
		button.AddComponent<OpenEmailButton>();
		Host.Click(button);
		// The mail goes to the support address with an escaped subject and a body carrying the
		// device ID and model.
		Assert.Contains("OpenURL: mailto:support@vendor.example?subject=%5BVideo%20Poker%5D%20Leave%20Feedback", log.ToString());
		Assert.Contains("Device%20ID%3A%20" + DeviceIdPlugin.GetDeviceId(), log.ToString());
		Assert.Contains("Model%3A%20PC", log.ToString());

		// A total purchase of 90 switches the recipient to the VIP support address.
		App.Player.TotalPurchase = 90;
		EmailSupport.OpenEmail("Help", "");
		Assert.Contains("mailto:vip.support@vendor.example", log.ToString());

		Host.Click(new GameObject("FAQ").AddComponent<ButtonOpenFAQs>().gameObject);
		Host.Click(new GameObject("Helpshift").AddComponent<ButtonOpenHelpShift>().gameObject);
		Assert.Contains("Helpshift: FAQs shown", log.ToString());
		Assert.Contains("Helpshift: support shown", log.ToString());
	}

	[Fact]
	public void AchievementsAndLeaderboardsReachTheGameServices()
	{
		Start();
		UIAchievementButton achievements = new GameObject("Achievements").AddComponent<UIAchievementButton>();
		achievements.buttonGroup = new GameObject("group");
		achievements.ButtonClicked();
		Host.Click(new GameObject("Leaderboards").AddComponent<GoogleAchievementsButton>().gameObject);
		AchievementsManager.UnlockAchievement(AchievementsManager.VPOKER_FULL_HOUSE);

		Assert.Contains("Game services: achievements shown", log.ToString());
		Assert.Contains("Game services: leaderboard YOUR_LEADERBOARD_ID shown", log.ToString());
		Assert.Contains(AchievementsManager.VPOKER_FULL_HOUSE, GameServicesPlugin.unlocked);
	}

	/// <summary>
	/// Builds an inactive toggle and fills its non-public serialized fields. A non-null key turns
	/// on saved state under that key; null gives an unsaved toggle with an empty key.
	/// </summary>
	static ToggleableButton Toggle(string name, string notification, string savedKey)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		ToggleableButton toggle = go.AddComponent<ToggleableButton>();
		Program.SetSerialized(toggle, "notificationName", notification);
		Program.SetSerialized(toggle, "OnButton", new GameObject(name + "On").AddComponent<ButtonClickedEvent>());
		Program.SetSerialized(toggle, "OffButton", new GameObject(name + "Off").AddComponent<ButtonClickedEvent>());
		Program.SetSerialized(toggle, "followers", new ToggleableButton[0]);
		Program.SetSerialized(toggle, "objectsToNotify", new GameObject[0]);
		Program.SetSerialized(toggle, "isSavedState", savedKey != null);
		Program.SetSerialized(toggle, "savedStateKey", savedKey ?? "");
		return toggle;
	}

	[Fact]
	public void SoundToggleSavesTheStateAndSwitchesTheVolume()
	{
		Start();
		// With playback saved as off, the sound manager starts muted at volume 0.
		PlayerPrefs.SetInt("AudioPlaybackEnabled", 0);
		new GameObject("Sound").AddComponent<SoundStateManager>();
		Host.Step(Host.FrameSeconds);
		Assert.Equal(0f, AudioListener.volume);

		ToggleableButton toggle = Toggle("SoundToggle", "OnSoundOnOffToggled", "AudioPlaybackEnabled");
		toggle.gameObject.SetActive(true);
		Host.Step(Host.FrameSeconds);
		((ButtonClickedEvent)GetField(toggle, "OffButton")).RaiseClicked();

		// Clicking the Off button flips the saved state to on, restores full volume and unpauses
		// sound.
		Assert.Equal(1, PlayerPrefs.GetInt("AudioPlaybackEnabled"));
		Assert.Equal(1f, AudioListener.volume);
		Assert.False(SoundManager.paused);
	}

	[Fact]
	public void NotificationSwitchesTurnTypesOnAndOffAndShowTheirState()
	{
		Start();
		GameObject eggs = new GameObject("EggNotifications");
		eggs.AddComponent<PushNotifier>().PushType = NotificationType.EGG_HATCH;
		// Turning egg notifications off disables that type, so not all types are on, and a new egg
		// schedules nothing after the list is cleared.
		eggs.GetComponent<PushNotifier>().NotifyOff();
		Assert.False(LocalNotificationsPlugin.IsNotificationEnabled(NotificationType.EGG_HATCH));
		Assert.False(LocalNotificationsPlugin.AllOn());
		LocalNotificationsPlugin.Clear();
		App.Player.Properties.AddEgg();
		Assert.Empty(LocalNotificationsPlugin.scheduled);

		GameObject all = new GameObject("AllNotifications");
		all.SetActive(false);
		all.AddComponent<PushNotifier>().PushType = NotificationType.All;
		ToggleableButton toggle = all.AddComponent<ToggleableButton>();
		Program.SetSerialized(toggle, "OnButton", new GameObject("allOn").AddComponent<ButtonClickedEvent>());
		Program.SetSerialized(toggle, "OffButton", new GameObject("allOff").AddComponent<ButtonClickedEvent>());
		all.SetActive(true);
		Host.Step(Host.FrameSeconds);
		// Since not all types are on, the All toggle's On button is hidden after a frame.
		Assert.False(((ButtonClickedEvent)GetField(toggle, "OnButton")).gameObject.activeSelf);

		all.GetComponent<PushNotifier>().NotifyOn();
		Assert.True(LocalNotificationsPlugin.AllOn());
	}

	[Fact]
	public void LanguageButtonsCheckTheCurrentLanguageAndAPickClosesTheWindow()
	{
		Start();
		// Only the English file is loaded, so one button named English is created under the list
		// and checked as current.
		Localization.instance.languages = new TextAsset[] { Resources.Load("English") as TextAsset };
		GameObject window = new GameObject("LanguageWindow");
		GameObject list = new GameObject("Languages");
		list.transform.parent = window.transform;
		list.SetActive(false);
		LanguageRadioButtons buttons = list.AddComponent<LanguageRadioButtons>();
		GameObject prefab = new GameObject("LanguageButton");
		prefab.AddComponent<UICheckbox>();
		prefab.AddComponent<UILabel>();
		buttons.buttonPrefab = prefab.GetComponent<UICheckbox>();
		buttons.windowRoot = window.transform;
		list.SetActive(true);
		Host.Step(Host.FrameSeconds);

		GameObject english = list.transform.Find("English").gameObject;
		Assert.True(english.GetComponent<UICheckbox>().isChecked);
		Host.Click(english);
		Assert.Equal("English", Localization.instance.currentLanguage);
		// The click sets the language and the static language-cheat flag, and the window closes
		// within 0.3 seconds. The flag is reset at the end so that later tests start with it off.
		Assert.True(SetLangugeFromOS.languageCheat);
		Host.Step(0.3f);
		Assert.False(window.activeSelf);
		SetLangugeFromOS.languageCheat = false;
	}

	[Fact]
	public void DataBoundLabelShowsTheGameValueAndTabsShowOneWindow()
	{
		Start();
		App.Player.support = "S-42";
		GameObject labelObject = new GameObject("SupportLabel");
		labelObject.SetActive(false);
		// The {0} placeholder is filled with the player's support ID through the bound SUPPORT_ID
		// key.
		labelObject.AddComponent<UILabel>().text = "Support ID: {0}";
		Program.SetSerialized(labelObject.AddComponent<LocalizeDataBind>(), "keys", new DefaultDataType[] { DefaultDataType.SUPPORT_ID });
		labelObject.SetActive(true);
		Host.Step(Host.FrameSeconds);
		Assert.Equal("Support ID: S-42", labelObject.GetComponent<UILabel>().text);

		GameObject tabs = new GameObject("Tabs");
		tabs.SetActive(false);
		TabWindowManager manager = tabs.AddComponent<TabWindowManager>();
		GameObject[] windows = { new GameObject("tab0"), new GameObject("tab1"), new GameObject("tab2") };
		// Three tab windows and no checkboxes. Selecting tab 2 shows window 2 and hides window 0.
		Program.SetSerialized(manager, "tabWindows", windows);
		Program.SetSerialized(manager, "checkBox", new UICheckbox[0]);
		tabs.SetActive(true);
		Host.Step(Host.FrameSeconds);

		manager.TabSelected(2);
		Assert.False(windows[0].activeSelf);
		Assert.True(windows[2].activeSelf);
	}
}
