/*
 * Checks that currency displays show player balances in the game's number formats, with time
 * advanced through Host.Step so counting animations can finish. The HUD and popup tests start the
 * app and build the HUD first. They then change the player's balance and post "UpdatePlayerStats",
 * which is the signal the views update on.
 */
using UnityEngine;
using Xunit;

public class CurrencyViewTests : GameTest
{
	static UILabel HudLabel(string currency)
	{
		// The label is found by the pattern "Hud_<currency>Label", so "credits" looks for
		// "Hud_creditsLabel".
		return GameObject.Find("Hud_" + currency + "Label").GetComponent<UILabel>();
	}

	[Fact]
	public void HudViewsTickToTheNewBalanceOnUpdatePlayerStats()
	{
		StartApp(VPokerApp.GameNames.VideoPoker);
		Program.BuildHud();
		Assert.Equal("1,000", HudLabel("credits").text);
		Assert.Equal("10", HudLabel("keys").text);
		Assert.Equal("0", HudLabel("eggs").text);

		App.Player.AddCredits(4000);
		App.Player.Properties.keys = 12;
		App.Player.Properties.AddEgg();
		// Changing the player's values does not move the labels by itself; this posted
		// notification is what makes the views refresh.
		NotificationCenter.DefaultCenter.PostNotification(null, "UpdatePlayerStats");
		Host.Step(1f);
		// After one second the credits must still be mid-count, which proves the change animates.
		// The further two seconds let it reach 1,000 + 4,000 = 5,000.
		Assert.NotEqual("5,000", HudLabel("credits").text);
		Host.Step(2f);

		Assert.Equal("5,000", HudLabel("credits").text);
		Assert.Equal("12", HudLabel("keys").text);
		Assert.Equal("1", HudLabel("eggs").text);
	}

	[Fact]
	public void ReplicatorClonesTheCreditsViewIntoItsPopup()
	{
		StartApp(VPokerApp.GameNames.VideoPoker);
		Program.BuildHud();
		GameObject popup = new GameObject("popup");
		popup.transform.parent = new GameObject("root").transform;
		StatViewReplicator replicator = popup.AddComponent<StatViewReplicator>();

		// The duplicate view is switched on before the notification, so it picks up the new
		// balance of 1,000 + 10 = 1,010.
		replicator.SetStatViewActive(true);
		App.Player.AddCredits(10);
		NotificationCenter.DefaultCenter.PostNotification(null, "UpdatePlayerStats");
		Host.Step(3f);

		Assert.Same(popup.transform, replicator.StatViewDuplicate.transform.parent);
		Assert.Equal("1,010", replicator.StatViewDuplicate.GetComponentInChildren<UILabel>().text);
	}

	[Fact]
	public void CountingLabelsShowTheirCountsWithTheGameFormats()
	{
		GameObject tick = new GameObject("tick");
		tick.AddComponent<UILabel>();
		TickUpLabel tickUp = tick.AddComponent<TickUpLabel>();
		// Instant writes the formatted end value at once, so no frame step is needed. With
		// useMetricDisplay on, 2,500,000 appears as "2.5M".
		tickUp.TickTo(1234567, "#,##0", TickUpLabel.TickOptions.Instant);
		Assert.Equal("1,234,567", tick.GetComponent<UILabel>().text);
		tickUp.useMetricDisplay = true;
		tickUp.TickTo(2500000, "#,##0", TickUpLabel.TickOptions.Instant);
		Assert.Equal("2.5M", tick.GetComponent<UILabel>().text);

		CountUpLabel countUp = new GameObject("count").AddComponent<CountUpLabel>();
		countUp.SetText(3000);
		Host.Step(3f);
		Assert.Equal("3,000", countUp.UiLabel.text);

		GameObject ticker = new GameObject("ticker");
		ticker.AddComponent<UILabel>().text = "0";
		TickerLabel tickerLabel = ticker.AddComponent<TickerLabel>();
		// One frame runs first so the ticker starts from "0" before the target text changes.
		// Twenty-five frames later it shows the halfway value 50, and one more second takes it to
		// 100.
		Host.Step(Host.FrameSeconds);
		tickerLabel.text = "100";
		Host.Step(Host.FrameSeconds * 25);
		Assert.Equal("50", ticker.GetComponent<UILabel>().text);
		Host.Step(1f);
		Assert.Equal("100", ticker.GetComponent<UILabel>().text);
	}
}
