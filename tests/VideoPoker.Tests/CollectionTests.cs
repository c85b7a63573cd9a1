/*
 * Builds the scrapbook window, its chests, the completed-albums viewer and the egg table by hand,
 * as their prefabs would hold them, then drives them with clicks and stepped time. StartScrapbook
 * writes the server answer and a cached image for album s1, starts the app with windows and store,
 * adds the given scrap pieces after the first frame, and activates the finished window. The tests
 * then check keys spent, scraps won, sellback and completion payouts, the store fallback, the
 * connection error, paging through completed albums, and egg hatching with the coop's visibility.
 */
using System;
using System.Collections.Generic;
using System.IO;
using pririto.plugins;
using UnityEngine;
using Xunit;

public class CollectionTests : GameTest
{
	/// <summary>
	/// The Scrapbook that StartScrapbook builds; the tests reach its chests, scraps and viewer
	/// through it.
	/// </summary>
	Scrapbook book;

	/// <summary>
	/// Creates a named object under parent; the other helpers build every part through it, so all
	/// parts sit in one tree.
	/// </summary>
	static GameObject Child(string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	static UILabel Label(string name, GameObject parent)
	{
		return Child(name, parent).AddComponent<UILabel>();
	}

	static Scrap NewScrap(string name, GameObject parent, bool chestPiece)
	{
		Scrap scrap = Child(name, parent).AddComponent<Scrap>();
		scrap.texture = Child("texture", scrap.gameObject).AddComponent<UITexture>();
		scrap.scrapPiece = scrap.gameObject.AddComponent<TweenScale>();
		scrap.smoke = scrap.gameObject.AddComponent<ParticleSystem>();
		scrap.isChestPiece = chestPiece;
		return scrap;
	}

	/// <summary>
	/// A chest popup starts inactive with a CreditsOnClosePopup and its amount label, and the tests
	/// collect payouts by deactivating it.
	/// </summary>
	static GameObject Popup(string name, GameObject parent)
	{
		GameObject popup = Child(name, parent);
		popup.SetActive(false);
		Program.SetSerialized(popup.AddComponent<CreditsOnClosePopup>(), "AmountLabel", Label("amount", popup));
		return popup;
	}

	/// <summary>
	/// The scrapbook window as its prefab holds it: the album's eight scraps, three chests and the
	/// completed-albums viewer.
	/// </summary>
	void StartScrapbook(string serverData, params int[] scraps)
	{
		WriteServerData(serverData);
		// s1v0.png is the cached image name for album s1, the same file the app start tests see
		// written, so album s1 has its image without the cdn folder.
		File.WriteAllText(Path.Combine(dataPath, "s1v0.png"), "image s1");
		StartApp(VPokerApp.GameNames.VideoPoker);
		Program.BuildWindows();
		Program.BuildStore();
		Host.Step(Host.FrameSeconds);
		// Pieces are added after one frame, once the server answer has been taken in; each number
		// is a piece from 1 to 8.
		foreach (int scrap in scraps)
		{
			App.Player.Properties.AddScrapPiece("s1", scrap);
		}

		GameObject window = new GameObject("ScrapbookWindow");
		GameObject root = Child("Scrapbook", window);
		// The root stays inactive while its serialized fields are filled and is activated only at
		// the end, so Scrapbook starts with all of them set.
		root.SetActive(false);
		book = root.AddComponent<Scrapbook>();
		foreach (string group in new string[] { "keysGroup", "creditsGroup", "viewCompletedButton", "hideViewCompletedCredits", "hideViewCompletedKeys", "showViewCompletedCredits", "showViewCompletedKeys", "scrapbookPanel" })
		{
			Program.SetSerialized(book, group, Child(group, root));
		}
		foreach (string label in new string[] { "keysLabel", "creditsLabel", "daysLabel", "timestampLabel", "bgAmountLabel", "completedScrapbookLabel" })
		{
			Program.SetSerialized(book, label, Label(label, root));
		}
		GameObject viewer = Child("completed", root);
		book.viewCompletedWindow = viewer.AddComponent<CompletedScrapbooks>();
		book.viewCompletedWindow.scrapbookTexture = viewer.AddComponent<UITexture>();
		book.viewCompletedWindow.backButton = Child("back", viewer).AddComponent<UIButton>();
		book.viewCompletedWindow.forwardButton = Child("forward", viewer).AddComponent<UIButton>();
		book.viewCompletedWindow.currentLabel = Label("current", viewer);
		book.viewCompletedWindow.totalLabel = Label("total", viewer);
		for (int i = 0; i < 8; i++)
		{
			// scraps[0] to scraps[7] hold pieces 1 to 8, and the first test finds a won piece at
			// index piece minus 1.
			book.scraps[i] = NewScrap("scrap" + (i + 1), root, false);
		}
		book.chests = new List<Chest>();
		for (int i = 0; i < 3; i++)
		{
			book.chestScraps[i] = NewScrap("chestScrap" + i, root, true);
			Chest chest = Child("chest" + i, root).AddComponent<Chest>();
			chest.gameObject.AddComponent<Collider>();
			chest.scrap = book.chestScraps[i];
			chest.completePopUp = Popup("complete", chest.gameObject);
			chest.popUp = Popup("sellback", chest.gameObject);
			chest.openChest = Child("open", chest.gameObject);
			chest.chestSlider = Child("slider", chest.gameObject);
			chest.smoke = chest.gameObject.AddComponent<ParticleSystem>();
			chest.sparkles = chest.smoke;
			book.chests.Add(chest);
		}
		// Each chest links to the other two: chest 0 to 1 and 2, chest 1 to 2 and 0, and chest 2
		// to 0 and 1.
		for (int i = 0; i < 3; i++)
		{
			book.chests[i].otherChest1 = book.chests[(i + 1) % 3];
			book.chests[i].otherChest2 = book.chests[(i + 2) % 3];
		}
		// Chest.opening is static, so it is cleared before activation to start each test with no
		// chest opening.
		Chest.opening = false;
		root.SetActive(true);
		Host.Step(Host.FrameSeconds);
	}

	/// <summary>
	/// Album s1, available since a fixed date in 2020.
	/// </summary>
	const string OneAlbum = "{\"scrapbooks\": {\"s1\": {\"available\": \"2020-01-01T00:00:00Z\"}}}";

	/// <summary>
	/// Album s1 made available daysAgo before now, in round-trip date format; for example,
	/// AlbumSince(2.25) means two and a quarter days ago.
	/// </summary>
	static string AlbumSince(double daysAgo)
	{
		return "{\"scrapbooks\": {\"s1\": {\"available\": \"" + DateTime.UtcNow.AddDays(-daysAgo).ToString("o") + "\"}}}";
	}

	List<int> Scraps()
	{
		return App.Player.Properties.GetPlayerScrapsForScrapbook("s1");
	}

	[Fact]
	public void ChestSpendsAKeyForANewScrapOrSellsBackOneTheAlbumHas()
	{
		StartScrapbook(OneAlbum);
		// Clicking a chest spends one of the 10 starting keys, saves the new count to PlayerPrefs
		// and wins one piece from 1 to 8, whose scrap then shows. Five seconds let the opening
		// finish.
		Host.Click(book.chests[0].gameObject);
		Assert.Equal(9, App.Player.Properties.keys);
		Assert.Equal(9, PlayerPrefs.GetInt("player_keys"));
		Assert.Single(Scraps());
		Assert.InRange(Scraps()[0], 1, 8);
		Assert.True(book.scraps[Scraps()[0] - 1].gameObject.activeSelf);
		Host.Step(5f);

		for (int scrap = 1; scrap <= 8; scrap++)
		{
			App.Player.Properties.AddScrapPiece("s1", scrap);
		}
		decimal before = App.Player.credits;
		// With all eight pieces owned, the next chest offers a sellback, and closing its popup
		// pays between 135 and 215 credits.
		Host.Click(book.chests[1].gameObject);
		GameObject sellback = book.chests[1].popUp;
		Assert.True(sellback.activeSelf);
		sellback.SetActive(false);
		Assert.InRange(App.Player.credits - before, 135m, 215m);
	}

	[Fact]
	public void SellBackDoublesDuringTheScrapbookPaybackHappyHour()
	{
		long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		StartScrapbook("{\"scrapbooks\": {\"s1\": {\"available\": \"2020-01-01T00:00:00Z\"}}, \"specials\": {\"specials\": {\"a\": {\"tag\": \"2x_Scrapbook_Payback\", \"start_time\": " + (now - 60) + ", \"end_time\": " + (now + 3600) + "}}}}", 1, 2, 3, 4, 5, 6, 7, 8);
		// The logic is told directly that data is ready, so it reads the 2x_Scrapbook_Payback
		// special running now, and the sellback range doubles to 270–430.
		HappyHourLogic.OnDataReady(null, null, null);
		decimal before = App.Player.credits;

		Host.Click(book.chests[2].gameObject);
		book.chests[2].popUp.SetActive(false);

		Assert.InRange(App.Player.credits - before, 270m, 430m);
	}

	[Fact]
	public void WithoutKeysTheChestOpensTheStoreOnTheKeysTab()
	{
		StartScrapbook(OneAlbum);
		// With no keys, clicking a chest wins nothing and, after a frame, opens the store on its
		// keys tab.
		App.Player.Properties.keys = 0;

		Host.Click(book.chests[0].gameObject);
		Host.Step(Host.FrameSeconds);

		Assert.Empty(Scraps());
		Assert.Equal(Consumable.keys, StoreViewUI.GetInstance().currentTab);
		Assert.True(StoreViewUI.GetInstance().gameObject.activeSelf);
	}

	[Fact]
	public void EightScrapsCompleteTheAlbumWhichPaysWhenItsPopupCloses()
	{
		// A fixed random seed makes the chest draws repeat, and the days label must read 4 for an
		// album made available 2.25 days ago.
		UnityEngine.Random.InitState(3);
		StartScrapbook(AlbumSince(2.25), 1, 2, 3, 4, 5, 6, 7);
		Assert.Equal("4", ((UILabel)typeof(Scrapbook).GetField("daysLabel").GetValue(book)).text);
		int chest = 0;
		// Pieces 1 to 7 are owned, so chests are clicked in turn until piece 8 arrives, closing
		// any sellback popup first and waiting five seconds each time. Afterwards (chest - 1) % 3
		// is the last chest clicked; for example, after 2 clicks it is chest 1.
		while (Scraps().Count < 8)
		{
			foreach (Chest c in book.chests)
			{
				c.popUp.SetActive(false);
			}
			Host.Click(book.chests[chest++ % 3].gameObject);
			Host.Step(5f);
		}
		GameObject complete = book.chests[(chest - 1) % 3].completePopUp;
		Assert.True(complete.activeSelf);
		decimal before = App.Player.credits;

		// Closing the completion popup pays 1000 credits and counts the album as completed.
		complete.SetActive(false);

		Assert.Equal(before + 1000, App.Player.credits);
		Assert.Equal(1, book.viewCompletedWindow.getCompletedScrapbooks());
	}

	[Fact]
	public void UnreachableServerShowsTheConnectionError()
	{
		StartScrapbook(OneAlbum);
		// An offline answer on the next frame brings up the error popup with the connection-failed
		// title.
		WriteServerData("{\"offline\": true}");
		Host.Step(Host.FrameSeconds);

		ErrorPopup error = ConnectionlessPopupManager.GetWindow<ErrorPopup>();
		Assert.Equal("Connection failed", error.titleLabel.text);
	}

	[Fact]
	public void CompletedAlbumsPageThroughTheirImagesFromTheLocalFolder()
	{
		Directory.CreateDirectory(Path.Combine(dataPath, "cdn", "vpoker", "scrapbooks"));
		File.WriteAllText(Path.Combine(dataPath, "cdn", "vpoker", "scrapbooks", "s2.png"), "image s2");
		// Album s2's image exists only in the cdn folder, while s1 has its cached file; both
		// albums are complete, and s2 became available before s1.
		StartScrapbook("{\"scrapbooks\": {\"s1\": {\"available\": \"2020-01-01T00:00:00Z\"}, \"s2\": {\"available\": \"2019-01-01T00:00:00Z\"}}}", 1, 2, 3, 4, 5, 6, 7, 8);
		for (int scrap = 1; scrap <= 8; scrap++)
		{
			App.Player.Properties.AddScrapPiece("s2", scrap);
		}
		GameObject viewerObject = new GameObject("completed");
		viewerObject.SetActive(false);
		CompletedScrapbooks viewer = viewerObject.AddComponent<CompletedScrapbooks>();
		viewer.scrapbookTexture = viewerObject.AddComponent<UITexture>();
		viewer.backButton = Child("back", viewerObject).AddComponent<UIButton>();
		viewer.forwardButton = Child("forward", viewerObject).AddComponent<UIButton>();
		viewer.currentLabel = Label("current", viewerObject);
		viewer.totalLabel = Label("total", viewerObject);
		// A separate viewer is built inactive and then activated; it opens on page 1 with no back
		// button showing.
		viewerObject.SetActive(true);
		Assert.Equal(2, viewer.getCompletedScrapbooks());
		Assert.Equal("1", viewer.currentLabel.text);
		Assert.False(viewer.backButton.gameObject.activeSelf);

		// Paging forward shows s2 from its cdn file and writes the cached copy s2v0.png.
		Host.Click(viewer.forwardButton.gameObject);
		Host.Step(Host.FrameSeconds * 2);

		Assert.Equal("2", viewer.currentLabel.text);
		Assert.Equal("image s2", System.Text.Encoding.UTF8.GetString(((Texture2D)viewer.scrapbookTexture.mainTexture).bytes));
		Assert.True(File.Exists(Path.Combine(dataPath, "s2v0.png")));
	}

	[Fact]
	public void EggsHatchOnTimeIntoCreditsAndTheirViewsFollowTheCount()
	{
		StartApp(VPokerApp.GameNames.VideoPoker);
		App.Player.Properties.AddEgg();
		App.Player.Properties.AddEgg();
		// Each egg schedules one hatch notification. The second egg hatches about one to three
		// days out and is then moved a minute into the past, so it is ready.
		Assert.Equal(2, LocalNotificationsPlugin.scheduled.FindAll(n => n.type == NotificationType.EGG_HATCH).Count);
		DateTime hatch = App.Player.Properties.Eggs[1];
		Assert.InRange((hatch - DateTime.UtcNow).TotalDays, 0.99, 3.07);
		App.Player.Properties.Eggs[1] = DateTime.UtcNow.AddMinutes(-1);

		GameObject tableObject = new GameObject("EggTable");
		tableObject.SetActive(false);
		tableObject.AddComponent<UIGrid>();
		UIEggTable table = tableObject.AddComponent<UIEggTable>();
		table.dragPanel = Child("drag", tableObject).AddComponent<UIDraggablePanel>();
		table.eggCountLabel = Label("count", tableObject);
		table.creditsLabel = Label("credits", tableObject);
		table.scrollbar = Child("scrollbar", tableObject);
		table.scrollbarSlider = Child("slider", tableObject);
		table.toolTip = Child("tooltip", tableObject);
		table.toolTip.SetActive(false);
		table.noEggsArrow = Child("arrow", tableObject).AddComponent<UISprite>();
		table.centerOnChild = tableObject.AddComponent<UICenterOnChild>();
		GameObject notification = Child("notification", tableObject);
		table.EggNotification = notification.AddComponent<UIEggNotification>();
		Program.SetSerialized(table.EggNotification, "numberLabel", Label("number", notification));
		table.eggPrefab = Resources.Load("prefabs/UIEgg") as GameObject;
		GameObject coop = Child("coop", tableObject);
		coop.AddComponent<HideBasedOnEggs>();
		// The table is filled while inactive and activated at the end; 1.5 seconds let it show one
		// egg per entry and count one ready egg in its notification.
		tableObject.SetActive(true);
		Host.Step(1.5f);

		UIEgg[] eggs = tableObject.GetComponentsInChildren<UIEgg>();
		Assert.Equal(2, eggs.Length);
		Assert.Equal("1", ((UILabel)GetField(table.EggNotification, "numberLabel")).text);
		Assert.True(coop.activeSelf);

		UIEgg ready = Array.Find(eggs, e => e.getIsCracked);
		UIEgg waiting = Array.Find(eggs, e => !e.getIsCracked);
		// A waiting egg only shows the tooltip. The ready egg hatches, leaving one egg, adding
		// 1200 or 6000 to 1000, tracking an egg-credits event and saving a single egg in
		// PlayerPrefs.
		waiting.SendMessage("ProcessClick");
		Assert.True(table.toolTip.activeSelf);
		Assert.Equal(2, App.Player.Properties.Eggs.Count);

		ready.SendMessage("ProcessClick");
		Assert.Single(App.Player.Properties.Eggs);
		Assert.Contains(App.Player.credits, new decimal[] { 2200m, 7000m });
		Assert.Contains(App.Tracker.tracked, e => e.StartsWith(Events.EGG_CREDITS));
		Assert.Single((System.Collections.IDictionary)MiniJSON.Json.Deserialize(PlayerPrefs.GetString("player_eggs")));
	}

	[Fact]
	public void EggCoopHidesForPlayersWithoutEggsAndRefreshesAfterPurchases()
	{
		StartApp(VPokerApp.GameNames.VideoPoker);
		// hadEgg 0 marks a player who never had an egg, so the coop hides after a frame.
		App.Player.Properties.hadEgg = 0;
		GameObject coop = new GameObject("coop");
		coop.AddComponent<HideBasedOnEggs>();
		GameObject holder = new GameObject("refresher");
		RefreshObject refresher = holder.AddComponent<RefreshObject>();
		refresher.eggCoop = new GameObject("eggCoop");
		Host.Step(Host.FrameSeconds);
		Assert.False(coop.activeSelf);

		App.Player.Properties.AddEgg();
		// A purchase notification after adding an egg shows the coop at once, while
		// RefreshObject's eggCoop turns on only after a second.
		NotificationCenter.DefaultCenter.PostNotification(null, "OnPurchaseCompleted");
		Assert.True(coop.activeSelf);
		Assert.False(refresher.eggCoop.activeSelf);
		Host.Step(1f);
		Assert.True(refresher.eggCoop.activeSelf);
	}
}
