/*
 * Exercises the bonus and promotion features against files written under dataPath. It covers the
 * periodic login and more-games bonus with its popup, countdown and repeat guard, the more-games
 * list and its click, the game-of-the-week promotion, happy hours in the calendar and labels and
 * across time zones, the news flash, and the last more-games time taken from the server. Installed
 * apps come from installed_apps.json written by InstalledApps and server answers from
 * WriteServerData. Time fields are built from the current Unix time, so they stay valid whenever
 * the tests run.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class BonusTests : GameTest
{
	/// <summary>
	/// Returns Unix seconds for now plus the offset; for example, Now(3600) is one hour ahead. Used
	/// for special start and end times.
	/// </summary>
	static long Now(int offsetSeconds)
	{
		return DateTimeOffset.UtcNow.ToUnixTimeSeconds() + offsetSeconds;
	}

	/// <summary>
	/// The catalogue always lists Slots and Bingo plus one Bingo promo. The argument is pasted into
	/// the installed JSON array, so an empty string means nothing is installed and one quoted
	/// package name marks that game installed.
	/// </summary>
	void InstalledApps(string installed)
	{
		File.WriteAllText(Path.Combine(dataPath, "installed_apps.json"), "{\"packages\": [{\"name\": \"Slots\", \"package\": \"com.studio.slots\", \"asset\": \"slots.png\"}, {\"name\": \"Bingo\", \"package\": \"com.studio.bingo\", \"asset\": \"bingo.png\"}],"
			+ " \"installed\": [" + installed + "], \"promos\": [{\"package_name\": \"com.studio.bingo\", \"name\": \"Bingo\", \"asset\": \"bingo.png\", \"message\": \"Play Bingo!\"}]}");
	}

	[Fact]
	public void PeriodicBonusIsCollectedOncePerIntervalWithItsShares()
	{
		InstalledApps("\"com.studio.slots\"");
		StartApp(VPokerApp.GameNames.VideoPoker);
		Program.BuildWindows();
		// Level 5 with one of the two studio games installed, so the popup below shows a 10-credit
		// more-games share and the ratio 1 / 2.
		App.Player.level = 5;
		new GameObject("MoreGamesBonusManager").AddComponent<MoreGamesBonusManager>();
		GameObject button = new GameObject("BonusButton");
		BonusCollectButton collectButton = button.AddComponent<BonusCollectButton>();
		collectButton.TextLabelGrp = new GameObject("collect");
		collectButton.TimerLabelGrp = new GameObject("timer");
		Host.Step(Host.FrameSeconds);
		// After one frame the button shows its collect label rather than the timer, because the
		// bonus is available.
		Assert.True(collectButton.TextLabelGrp.activeSelf);
		Assert.False(collectButton.TimerLabelGrp.activeSelf);

		BonusCollectPopUp popup = ConnectionlessPopupManager.EnableWindow<BonusCollectPopUp>();
		Host.Step(Host.FrameSeconds);
		Assert.Equal("100", popup.loginBonusAmountLabel.text);
		Assert.Equal("10", popup.moreGamesBonusAmountLabel.text);
		Assert.Equal("1 / 2", MoreGamesBonusManager.GamesInstalledRatio);
		decimal total = decimal.Parse(popup.totalBonusAmountLabel.text);
		// The total must be at least the 100 login share plus the 10 more-games share. Only that
		// bound is checked, and the exact total is kept for the credit check.
		Assert.True(total >= 110);

		popup.SendMessage("CollectBonus");
		// Collecting adds the total to the 1000 starting credits at once; the two stepped seconds
		// then let the popup close and the button switch to its timer.
		Assert.Equal(1000m + total, App.Player.credits);
		Host.Step(2f);
		Assert.False(popup.gameObject.activeSelf);
		Assert.False(LoginBonus.GetCollectState());
		Assert.True(collectButton.TimerLabelGrp.activeSelf);

		GameObject countdownObject = new GameObject("countdown");
		// The countdown object stays inactive until its serialized timerLabel is set, so its
		// start-up runs with the label in place. It then reads just under four hours, such as
		// 3:59:5x.
		countdownObject.SetActive(false);
		BonusCollectCountdown countdown = countdownObject.AddComponent<BonusCollectCountdown>();
		UILabel timer = new GameObject("timerLabel").AddComponent<UILabel>();
		Program.SetSerialized(countdown, "timerLabel", timer);
		countdownObject.SetActive(true);
		Assert.StartsWith("3:59:5", timer.text);

		ConnectionlessPopupManager.EnableWindow<BonusCollectPopUp>();
		Host.Step(Host.FrameSeconds);
		// A second collect inside the interval pays nothing, so credits stay at 1000 plus the
		// first total.
		popup.SendMessage("CollectBonus");
		Assert.Equal(1000m + total, App.Player.credits);
	}

	[Fact]
	public void MoreGamesListsTheStudiosGamesAndOpensThem()
	{
		InstalledApps("\"com.studio.slots\"");
		StartApp(VPokerApp.GameNames.VideoPoker);
		Program.BuildWindows();
		App.Player.level = 5;
		new GameObject("MoreGamesBonusManager").AddComponent<MoreGamesBonusManager>();
		Host.Step(Host.FrameSeconds);
		// Refresh makes the more-games share collectable, AwardPlayer pays 10 on top of 1000, and
		// the test clears CanCollect itself afterwards.
		MoreGamesBonusManager.Instance.Refresh();
		Assert.True(MoreGamesBonusManager.CanCollect);
		MoreGamesBonusManager.AwardPlayer();
		MoreGamesBonusManager.CanCollect = false;
		Assert.Equal(1010m, App.Player.credits);
		Assert.False(MoreGamesBonusManager.CanCollect);

		MoreGamesPopup popup = ConnectionlessPopupManager.GetWindow<MoreGamesPopup>();
		// The item prefab is set before the window is enabled, so the list is built from it. Slots
		// is installed, so its row shows play, while Bingo's row shows install.
		Program.SetSerialized(popup, "moreGamesItemPrefab", Resources.Load("prefabs/MoreGamesItem"));
		ConnectionlessPopupManager.EnableWindow<MoreGamesPopup>(128, false);
		MoreGamesItem[] items = popup.GetComponentsInChildren<MoreGamesItem>();
		Assert.Equal("SLOTS", items[0].gameTitle.text);
		Assert.True(items[0].playButtonUI.activeSelf);
		Assert.True(items[1].installButtonUI.activeSelf);
		Assert.Equal(2, items.Length);

		// A MoreGamesItemClick notification carrying a package name must open that app with the
		// network-bonus source, as the host's log shows.
		NotificationCenter.DefaultCenter.PostNotification(null, "MoreGamesItemClick", new System.Collections.Hashtable { { "packageName", "com.studio.bingo" } });
		Assert.Contains("OpenApp: com.studio.bingo utm_source=networkbonus", log.ToString());
	}

	[Fact]
	public void GameOfTheWeekShowsToLevelSixNonPurchasersAndPaysWhenInstalled()
	{
		InstalledApps("");
		StartApp(VPokerApp.GameNames.VideoPoker);
		Program.BuildWindows();
		// Level 6 with nothing installed. Three frames let the components start, and a flushed
		// server answer then brings up the promotion window with its 2,000 reward in the second
		// label.
		App.Player.level = 6;
		new GameObject("GameOfTheWeek").AddComponent<GameOfTheWeek>();
		new GameObject("MoreGamesBonusManager").AddComponent<MoreGamesBonusManager>();
		new GameObject("MoreGamesButton").AddComponent<MoreGamesButton>();
		Host.Step(Host.FrameSeconds * 3);
		ServerHandler.Instance.RequestDataFlush(true);
		Host.Step(Host.FrameSeconds * 2);

		GameOfTheWeekWindow window = ConnectionlessPopupManager.GetWindow<GameOfTheWeekWindow>();
		Assert.True(window.gameObject.activeSelf);
		Assert.Contains("2,000", window.GetComponentsInChildren<UILabel>()[1].text);

		InstalledApps("\"com.studio.bingo\"");
		// Marking Bingo installed and resuming the app adds the 2,000 reward to 1000 and records
		// the promo as INSTALLED.
		Host.Pause(false);
		Assert.Equal(3000m, App.Player.credits);
		Assert.Equal("INSTALLED", App.Player.networkPromo["com.studio.bingo"]);
	}

	/// <summary>
	/// A calendar row as the calendar's prefab holds it.
	/// </summary>
	static GameObject EventPrefab()
	{
		GameObject prefab = new GameObject("UICalendarEvent");
		UICalendarEvent row = prefab.AddComponent<UICalendarEvent>();
		row.details = new GameObject("details").AddComponent<UILabel>();
		row.time = new GameObject("time").AddComponent<UILabel>();
		row.day = new GameObject("day").AddComponent<UILabel>();
		GameObject background = new GameObject("background");
		background.AddComponent<UISprite>();
		GameObject divider = new GameObject("divider");
		divider.AddComponent<UISprite>();
		Program.SetSerialized(row, "BGSpriteChange", background.AddComponent<SpriteChange>());
		Program.SetSerialized(row, "DividerSpriteChange", divider.AddComponent<SpriteChange>());
		Program.SetSerialized(row, "TodaySpriteNames", new string[] { "bg_today", "divider_today" });
		Program.SetSerialized(row, "TomorrowSpriteNames", new string[] { "bg_tomorrow", "divider_tomorrow" });
		Program.SetSerialized(row, "AlphaFlickers", new TweenAlpha[0]);
		// The three labels and both sprites are parented under the row, and the calendar test
		// expects the first UISprite found under a row to be the background.
		foreach (Transform part in new Transform[] { row.details.transform, row.time.transform, row.day.transform, background.transform, divider.transform })
		{
			part.parent = prefab.transform;
		}
		return prefab;
	}

	[Fact]
	public void HappyHoursFromTheSpecialsRunAndShowInTheCalendarAndLabels()
	{
		// Special a started a minute ago and runs for an hour; b starts in two hours and runs half
		// an hour, so only a is active. The happy_hour feature knob is on.
		WriteServerData("{\"specials\": {\"specials\": {\"a\": {\"tag\": \"2x_Key_Rate\", \"start_time\": " + Now(-60) + ", \"end_time\": " + Now(3600)
			+ "}, \"b\": {\"tag\": \"Free_Coupon\", \"start_time\": " + Now(7200) + ", \"end_time\": " + Now(9000) + "}}}, \"knobs\": {\"features\": {\"happy_hour\": true}}}");
		StartApp(VPokerApp.GameNames.VideoPoker);
		GameObject calendarObject = new GameObject("calendar");
		HappyHourCalendar calendar = calendarObject.AddComponent<HappyHourCalendar>();
		calendar.current = new GameObject("current").AddComponent<UILabel>();
		calendar.currentTime = new GameObject("currentTime").AddComponent<UILabel>();
		UICalendarBlock block = new GameObject("today").AddComponent<UICalendarBlock>();
		block.grid = new GameObject("grid").AddComponent<UIGrid>();
		block.dragPanel = new GameObject("drag").AddComponent<UIDraggablePanel>();
		block.prefab = EventPrefab();
		calendar.blocks = new UICalendarBlock[] { block };
		HappyHourTextSetter setter = new GameObject("setter").AddComponent<HappyHourTextSetter>();
		setter.happyHourLabel = new GameObject("hh").AddComponent<UILabel>();
		KnobUI knob = new GameObject("knob").AddComponent<KnobUI>();
		Host.Step(Host.FrameSeconds * 3);

		Assert.True(HappyHourLogic.CheckActive("2x_Key_Rate"));
		Assert.False(HappyHourLogic.CheckActive("Free_Coupon"));
		// After three frames the calendar names the running special and lists both specials in the
		// today block, with the later one second.
		Assert.Equal("2x Key Rate!", calendar.current.text);
		Assert.Equal(2, block.CalendarEvents.Count);
		Assert.Equal("Free Coupon!", block.CalendarEvents[1].details.text);
		// Four more seconds let the text setter show the running special and leave the knob UI
		// active, and the today row uses the today sprite names.
		Host.Step(4f);
		Assert.Equal("Double Key Rate", setter.happyHourLabel.text);
		Assert.True(knob.gameObject.activeSelf);
		Assert.Equal("bg_today", block.CalendarEvents[0].GetComponentsInChildren<UISprite>()[0].spriteName);
	}

	[Fact]
	public void NewsFlashShowsOnceThroughTheErrorPopup()
	{
		// The news flash expires a day from now, and the player is given some experience before
		// the frames run.
		WriteServerData("{\"knobs\": {\"news_flash\": {\"message\": \"Double XP weekend\", \"expiration\": \"" + DateTime.UtcNow.AddDays(1).ToString("o") + "\"}}}");
		StartApp(VPokerApp.GameNames.VideoPoker);
		Program.BuildWindows();
		App.Player.experience = 5;
		Host.Step(Host.FrameSeconds * 2);

		ErrorPopup popup = ConnectionlessPopupManager.GetWindow<ErrorPopup>();
		Assert.Equal("News Flash!", popup.titleLabel.text);
		Assert.Equal("Double XP weekend", popup.messageLabel.text);
		Host.Step(Host.FrameSeconds);
		Assert.True(popup.gameObject.activeSelf);

		// After the popup is hidden and its title cleared, another server answer with the same
		// flash must leave the title empty, so the flash shows only once.
		popup.gameObject.SetActive(false);
		popup.titleLabel.text = "";
		ServerHandler.Instance.RequestDataFlush(true);
		Host.Step(Host.FrameSeconds * 2);
		Assert.Equal("", popup.titleLabel.text);
	}

	[Fact]
	public void GameOfTheWeekNeverPromotesThisGameItself()
	{
		// The only promo is this game's own package, so init must record no network promo at all.
		File.WriteAllText(Path.Combine(dataPath, "installed_apps.json"), "{\"promos\": [{\"package_name\": \"" + "com.vendor.videopoker" + "\", \"name\": \"Video Poker\", \"asset\": \"vp.png\", \"message\": \"\"}]}");
		StartApp(VPokerApp.GameNames.VideoPoker);
		App.Player.level = 6;
		GameOfTheWeek promo = new GameObject("GameOfTheWeek").AddComponent<GameOfTheWeek>();

		promo.init(pririto.plugins.InstalledAppsPlugin.NetworkPromos);

		Assert.Empty(App.Player.networkPromo);
	}

	[Fact]
	public void HappyHoursRunOnTheServersTimesInAnyTimeZone()
	{
		// TZ is switched to a zone away from UTC and the cached zone data cleared so it is read
		// again; the finally block restores the old value for the other tests.
		string zone = Environment.GetEnvironmentVariable("TZ");
		Environment.SetEnvironmentVariable("TZ", "America/New_York");
		TimeZoneInfo.ClearCachedData();
		try
		{
			HappyHour running = new HappyHour("2x_Key_Rate", (int)Now(-60), (int)Now(3600));
			HappyHour later = new HappyHour("Free_Coupon", (int)Now(1800), (int)Now(3600));
			// HappyHour takes Unix seconds. A special that began a minute ago must be active, and
			// one starting in 30 minutes must be neither active nor expired, whatever the local
			// zone.
			Assert.True(running.active);
			Assert.False(later.active);
			Assert.False(later.expired);
		}
		finally
		{
			Environment.SetEnvironmentVariable("TZ", zone);
			TimeZoneInfo.ClearCachedData();
		}
	}

	[Fact]
	public void NewPlayerTakesTheServersLastMoreGamesBonusTime()
	{
		// The server gives the last more-games bonus time in UTC, and the new player's stored
		// value is compared after conversion to UTC.
		WriteServerData("{\"player\": {\"last_more_games\": \"2020-01-02T03:04:05Z\"}}");
		StartApp(VPokerApp.GameNames.VideoPoker);
		Host.Step(Host.FrameSeconds);

		Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc), App.Player.Properties.last_more_games_bonus.ToUniversalTime());
	}
}
