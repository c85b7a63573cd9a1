/*
 * Checks the QA tools that appear only on company devices: the debug trigger, the error log and
 * the scripted debug panel. It also checks how their buttons change the player and table, the
 * window-queue and info views, and button and property tracking. StartGame marks the current
 * device as a company device, or not, through the COMPANY_DEVICE_IDS environment variable before
 * the windows, table and debug tools are built. Dispose clears that variable again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class QaToolsTests : GameTest
{
	GameController game;

	void StartGame(bool companyDevice)
	{
		StartApp(VPokerApp.GameNames.VideoPoker);
		// The variable must be set before the debug tools are built so that the device check sees
		// it; null removes it.
		Environment.SetEnvironmentVariable("COMPANY_DEVICE_IDS", companyDevice ? DeviceIdPlugin.GetDeviceId() : null);
		Program.BuildWindows();
		game = Program.BuildTable();
		Program.BuildDebugTools(game);
		Host.Step(Host.FrameSeconds);
	}

	/// <summary>
	/// Environment variables are process-wide, so this one is cleared to keep one test's device
	/// setting out of the next.
	/// </summary>
	public override void Dispose()
	{
		Environment.SetEnvironmentVariable("COMPANY_DEVICE_IDS", null);
		base.Dispose();
	}

	/// <summary>
	/// Presses the host button with this caption and steps one frame so that its effect shows.
	/// </summary>
	static void Press(string caption)
	{
		Host.PressButton(caption);
		Host.Step(Host.FrameSeconds);
	}

	[Fact]
	public void QaToolsHideOffTheCompanyDevicesAndShowOnThem()
	{
		StartGame(false);
		Assert.False(GameObject.Find("DebugTrigger") != null);
		Assert.Null(GameObject.Find("ErrorLog"));
		Assert.Null(GameObject.Find("ScriptedDebugPanelInstantiator"));
		Assert.False(AllowedDevices.CompanyDevice());

		// Resetting the host and Economy.initialized lets the app start again from scratch in the
		// same test, this time as a company device.
		Host.Reset();
		Economy.initialized = false;
		StartGame(true);
		Assert.NotNull(GameObject.Find("DebugTrigger"));
		Assert.NotNull(GameObject.Find("ErrorLog"));
		Assert.True(AllowedDevices.CompanyDevice());
	}

	[Fact]
	public void DebugGuiButtonsChangeThePlayerAndTheTable()
	{
		StartGame(true);
		GameObject.Find("DebugTrigger").SendMessage("OnDoubleClick");
		Host.Step(Host.FrameSeconds);
		Assert.Contains("Video Poker", Host.GuiCaptions);

		Press("+1000 Credits");
		Assert.Equal(2000m, App.Player.credits);
		Press("Add Keys");
		Assert.True(App.Player.Properties.keys > 10);
		Press("Add XP");
		Assert.Equal(10, App.Player.experience);
		Press("Full House");
		Assert.Equal(5, game.debugHandType);
		// Choosing a hand type closes the debug window, so the window is reopened with another
		// double-click before the next press.
		Assert.False(GameObject.Find("DebugTrigger").GetComponent<DebugGameTriggerBox>().debugObject.activeSelf);
		GameObject.Find("DebugTrigger").SendMessage("OnDoubleClick");
		Press("Make Purchaser");
		Assert.Equal(90f, App.Player.TotalPurchase);
		Press("Turn on Jackpot easy win");
		Assert.True(game.jackpotCheat);
		// The reset button's caption embeds the current bet mode and low-credits threshold, so it
		// is built from the live values.
		Press("Reset Currency Mode (" + CurrencyMode.getCreditBetMode() + ")\n& Low Credits Threshold (" + game.lowCreditsThreshold + ")");
		Assert.Equal(1m, game.lowCreditsThreshold);
		Assert.Contains(Host.GuiCaptions, c => c.StartsWith("Active windows: 0\nQueued Windows: 0\nNone"));
		Assert.Contains(Host.GuiCaptions, c => c.Contains("Purchased Remove Ads: False"));
	}

	ScriptedDebugPanelContent LoadScriptedPanel()
	{
		// Loads the scripted panel at once rather than after its delay, then gives it two frames
		// to build.
		ScriptedDebugPanelInstantiator.LoadInstantly();
		Host.Step(Host.FrameSeconds * 2);
		return UnityEngine.Object.FindObjectOfType<ScriptedDebugPanelContent>();
	}

	/// <summary>
	/// Collects every object, active or not, named ScriptedButton_ plus the label. Several sections
	/// reuse a label, so callers pick one by index.
	/// </summary>
	static List<GameObject> Buttons(ScriptedDebugPanelContent panel, string label)
	{
		List<GameObject> found = new List<GameObject>();
		foreach (Transform t in panel.GetComponentsInChildren<Transform>(true))
		{
			if (t.name == "ScriptedButton_" + label)
			{
				found.Add(t.gameObject);
			}
		}
		return found;
	}

	static string LabelOf(ScriptedDebugPanelContent panel, string field)
	{
		// Reads the non-public ScriptedLabel field by reflection and returns its label text.
		return ((ScriptedLabel)GetField(panel, field)).Label.text;
	}

	[Fact]
	public void ScriptedPanelLoadsLaterBuildsItsSectionsAndItsButtonsChangeThePlayer()
	{
		StartGame(true);
		// The panel is absent after one second and present after 2.2 seconds, so its delayed load
		// falls between those two times.
		Host.Step(1f);
		Assert.Null(UnityEngine.Object.FindObjectOfType<ScriptedDebugPanelContent>());
		Host.Step(1.2f);
		ScriptedDebugPanelContent panel = UnityEngine.Object.FindObjectOfType<ScriptedDebugPanelContent>();
		Assert.NotNull(panel);
		Assert.DoesNotContain("NullReferenceException", log.ToString());
		Assert.Single(Buttons(panel, "Force Pair"));
		Assert.Equal("1000", LabelOf(panel, "playerCredits"));

		Host.Click(Buttons(panel, "   +   ")[0]);
		Assert.Equal(2, App.Player.level);
		Assert.Equal("2", LabelOf(panel, "playerLevel"));
		// The first 2X doubles credits from 1000 to 2000 and the second doubles keys from 10 to
		// 20. Adding an egg then leaves the keys unchanged.
		Host.Click(Buttons(panel, "2X")[0]);
		Assert.Equal(2000m, App.Player.credits);
		Assert.Equal("2000", LabelOf(panel, "playerCredits"));
		Host.Click(Buttons(panel, "2X")[1]);
		Assert.Equal(20, App.Player.Properties.keys);
		Host.Click(Buttons(panel, "Add Egg")[0]);
		Assert.Single(App.Player.Properties.Eggs);
		Assert.Equal(20, App.Player.Properties.keys);
		int vip = VipHandler.Instance.GetVIPLevel();
		Host.Click(Buttons(panel, " + ")[0]);
		Assert.Equal(vip + 1, VipHandler.Instance.GetVIPLevel());
		Host.Click(Buttons(panel, "+21")[0]);
		// The +21 button moves the simulated date 21 days past today in UTC.
		Assert.Equal(DateTime.UtcNow.AddDays(21).ToString("yyyy-MM-dd"), DateTimeCheat.GetSimulatedDate());
		Host.Click(Buttons(panel, "Force Pair")[0]);
		Assert.Equal(0, game.debugHandType);
	}

	[Fact]
	public void ErrorLogListsTheClientErrorsAndTheWindowQueueViewShowsTheQueue()
	{
		StartGame(true);
		D.LogClientError("purchase went wrong");
		Host.Step(1.5f);
		Assert.Contains(Host.GuiCaptions, c => c.Contains("purchase went wrong"));

		GameObject window = new GameObject("window");
		window.SetActive(false);
		AbstractWindowsManager.Instance.AddToQueue(window);
		new GameObject("queue").AddComponent<DebugWindowQueue>();
		Host.Step(Host.FrameSeconds * 2);
		Assert.Contains("Active windows: 1\nQueued Windows: 1\nwindow\nwindow\n\n", Host.GuiCaptions);
	}

	[Fact]
	public void InfoPanelListsTheGameAndAdsFigures()
	{
		StartGame(true);
		GameObject panelObject = new GameObject("info");
		panelObject.SetActive(false);
		DebugInfoPanel info = panelObject.AddComponent<DebugInfoPanel>();
		// The label acts as a row template under the panel and the table lays the rows out. Both
		// are assigned while the object is inactive.
		info.label = new GameObject("template").AddComponent<UILabel>();
		info.label.transform.parent = panelObject.transform;
		info.table = panelObject.AddComponent<UITable>();
		panelObject.SetActive(true);
		Host.Step(Host.FrameSeconds * 2);

		// All label texts are joined so the checks need not know which row holds which figure.
		string all = string.Join("\n", Array.ConvertAll(panelObject.GetComponentsInChildren<UILabel>(), l => l.text));
		Assert.Contains("VideoPoker", all);
		Assert.Contains("1280", all);
		Assert.Contains("OffersAvailable: False", all);
	}

	[Fact]
	public void LoggedButtonPressesAndPropertiesAreTracked()
	{
		StartGame(true);
		GameObject button = new GameObject("PlayButton");
		button.AddComponent<UIButtonLog>();
		Host.Click(button);
		// A press is tracked twice, once with a payload after the name and once as the bare name.
		Assert.Contains(App.Tracker.tracked, e => e.StartsWith("UIButtonLog_PlayButton {"));
		Assert.Contains("UIButtonLog_PlayButton", App.Tracker.tracked);

		PropertyLogManager.Register("credits");
		Assert.Contains("PropertyLog_credits", App.Tracker.tracked);
	}
}
