/*
 * Drives the video poker app through the test host and checks its start-up: data-ready
 * notifications per server answer, server data reaching the player and storage, a saved balance
 * surviving a restart, the Blue variant's setup, market and interstitial calls, and the quit
 * button. Each test starts the app with StartApp, advances frames with Host.Step, and reads
 * results from the app, the log or files under dataPath. A further server answer is forced with
 * ServerHandler.Instance.RequestDataFlush(true) followed by one frame.
 */
using System.IO;
using pririto.plugins;
using pririto.storage;
using UnityEngine;
using Xunit;

public class AppStartTests : GameTest
{
	/// <summary>
	/// Observer that counts OnDataReady calls; CountDataReady registers it for
	/// VPokerApp.EVENT_DATA_READY, and the tests read its count as the number of data-ready posts
	/// it received.
	/// </summary>
	class DataReadyCounter : MonoBehaviour
	{
		public int count;

		void OnDataReady()
		{
			count++;
		}
	}

	DataReadyCounter CountDataReady()
	{
		DataReadyCounter counter = new GameObject("counter").AddComponent<DataReadyCounter>();
		NotificationCenter.DefaultCenter.AddObserver(counter, VPokerApp.EVENT_DATA_READY);
		return counter;
	}

	[Fact]
	public void StartPostsDataReadyAndEachServerAnswerUpdatesTheComponents()
	{
		DataReadyCounter counter = CountDataReady();
		StartApp(VPokerApp.GameNames.VideoPoker);

		Assert.Contains("VideoPoker App. Application started. Video Poker", log.ToString());
		// One post already happens inside StartApp, before any server answer, and
		// initialServerCallDone stays false until the first frame is stepped.
		Assert.Equal(1, counter.count);
		Assert.False(App.initialServerCallDone);

		Host.Step(Host.FrameSeconds);
		Assert.True(App.initialServerCallDone);
		Assert.Equal(2, counter.count);

		// A flush request plus one frame brings another answer, and each answer adds exactly one
		// post, so the count goes from 2 to 3.
		ServerHandler.Instance.RequestDataFlush(true);
		Host.Step(Host.FrameSeconds);
		Assert.True(App.initialServerCallDone);
		Assert.Equal(3, counter.count);
	}

	[Fact]
	public void ServerAnswerUpdatesTheModelsAndThePlayer()
	{
		WriteServerData("{\"player\": {\"keys\": 25, \"last_message\": 7}, \"knobs\": {\"version\": 3, \"progressive_jackpot\": {\"enabled\": true}}}");
		StartApp(VPokerApp.GameNames.VideoPoker);
		Host.Step(Host.FrameSeconds);

		Assert.Equal(25, App.Player.Properties.keys);
		Assert.Equal(7, App.Player.Properties.LastMessage);
		Assert.Equal("3", App.Storage.getKnobs().getVersion());
		Assert.True(App.Storage.getKnobs().getProgressiveJackpotConfiguration().getBool("enabled"));

		ServerHandler.Instance.RequestDataFlush(true);
		Host.Step(Host.FrameSeconds);
		// The second flush sends the player back, and the file read here holds what that request
		// carried, so last_message 7 from the first answer must make the round trip.
		Assert.Contains("\"last_message\":7", File.ReadAllText(Path.Combine(dataPath, "server-received.json")));
	}

	[Fact]
	public void NewPlayerStartsFromEconomyAndSavedBalanceComesBackAfterRestart()
	{
		StartApp(VPokerApp.GameNames.VideoPoker);
		// With no server data, a new player gets 1000 credits and 10 keys. After adding 250 and
		// saving, the restart must load 1250 and no longer treat the player as new.
		Assert.Equal(1000m, App.Player.credits);
		Assert.Equal(10, App.Player.Properties.keys);

		App.Player.AddCredits(250);
		App.Player.SaveState();
		RestartApp(VPokerApp.GameNames.VideoPoker);

		Assert.Equal(1250m, App.Player.credits);
		Assert.False(App.Player.isNew);
	}

	[Fact]
	public void BlueVariantHasItsOwnComponentsNoDataPathAndItsName()
	{
		VPokerApp app = StartApp(VPokerApp.GameNames.VideoPokerBlue);

		Assert.Contains(typeof(VPokerAppRaterComponent), app.GameComponents);
		Assert.DoesNotContain(typeof(VPokerTrackingComponent), app.GameComponents);
		Assert.Empty(app.DataPaths);
		Assert.Null(App.Storage.getData(VPokerApp.SCRAPBOOKS));
		Assert.Equal("Video Poker - Jacks or Better", VPokerApp.GameName);
	}

	[Fact]
	public void ServerUpdateCachesTheCurrentScrapbookImageOnce()
	{
		Directory.CreateDirectory(Path.Combine(dataPath, "cdn", "vpoker", "scrapbooks"));
		File.WriteAllText(Path.Combine(dataPath, "cdn", "vpoker", "scrapbooks", "s1.png"), "front");
		WriteServerData("{\"scrapbooks\": {\"s1\": {\"available\": \"2020-01-01T00:00:00Z\"}}}");
		StartApp(VPokerApp.GameNames.VideoPoker);
		Host.Step(Host.FrameSeconds * 2);

		string cached = Path.Combine(dataPath, "s1v0.png");
		Assert.Equal("front", File.ReadAllText(cached));

		File.WriteAllText(Path.Combine(dataPath, "cdn", "vpoker", "scrapbooks", "s1.png"), "changed");
		ServerHandler.Instance.RequestDataFlush(true);
		Host.Step(Host.FrameSeconds * 2);
		Assert.Equal("front", File.ReadAllText(cached));
	}

	[Fact]
	public void MarketOpensTheConfiguredUrlAndQuittingOrClosingTheAdPromptRequestsAnInterstitial()
	{
		VPokerApp app = StartApp(VPokerApp.GameNames.VideoPoker);
		int before = AdsWrapper.interstitialRequests;

		VPokerApp.OpenDeviceMarket();
		app.onQuitApp();
		app.AdPromptClosed();

		Assert.Contains("OpenURL: " + App.Config.Key("marketUrl"), log.ToString());
		Assert.StartsWith("market://", App.Config.Key("marketUrl"));
		// onQuitApp and AdPromptClosed each add one interstitial request, which gives before + 2,
		// while OpenDeviceMarket only logs the configured market URL.
		Assert.Equal(before + 2, AdsWrapper.interstitialRequests);
	}

	[Fact]
	public void QuitButtonQuitsTheGame()
	{
		// No app is started here; the button alone must set Host.QuitRequested when clicked.
		GameObject button = new GameObject("QuitButton");
		button.AddComponent<QuitGameButton>();

		Host.Click(button);

		Assert.True(Host.QuitRequested);
	}
}
