/*
 * Plays video poker hands at a table built by Program.BuildTable and checks credits, labels,
 * overlays, pay table and jackpot. Each test picks a game mode (Jacks or Better unless it says
 * otherwise), then calls StartTable. It plays through Play, which forces a debug hand, holds the
 * listed cards and draws, stepping time between clicks so the deal and draw animations finish.
 * Most tests start from a saved player with 1000 credits and a bet of 5.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class TableTests : GameTest
{
	GameController game;

	public TableTests()
	{
		GameController.gameMode = GameController.GameMode.JACKS_OR_BETTER;
	}

	/// <summary>
	/// When newPlayer is false, the first start saves player state and the host is reset, so the
	/// second start loads a player that already exists. Two frames are stepped so the table is
	/// ready for input.
	/// </summary>
	void StartTable(bool newPlayer)
	{
		if (!newPlayer)
		{
			StartApp(VPokerApp.GameNames.VideoPoker);
			App.Player.SaveState();
			Host.Reset();
		}
		StartApp(VPokerApp.GameNames.VideoPoker);
		Program.BuildWindows();
		game = Program.BuildTable();
		Host.Step(Host.FrameSeconds * 2);
	}

	static void Click(string name)
	{
		Host.Click(GameObject.Find(name));
	}

	/// <summary>
	/// Deals the debug hand, holds the cards named and draws.
	/// </summary>
	void Play(int debugHand, params int[] holds)
	{
		// A debugHand of -1 is passed by tests that want a normal random deal instead of a forced
		// one.
		game.debugHandType = debugHand;
		Click("DealButton");
		Host.Step(1f);
		foreach (int card in holds)
		{
			Click("Hold" + card);
		}
		Click("DealButton");
		Host.Step(0.5f);
	}

	[Fact]
	public void JacksOrBetterChargesTheBetAndPaysTheRowMultiplier()
	{
		StartTable(false);

		Play(5, 1, 2, 3, 4, 5);
		// The forced full house costs the bet of 5 and pays 35 (7 times the bet), giving 1030.
		Assert.Equal(1000m - 5 + 35, App.Player.credits);
		Assert.Equal("35", game.winLabel.text);
		Assert.Equal("1,030", game.creditsLabel.text);
		Assert.True(FeedbackOverlay.Instance.redeemHandGameobject.activeSelf);
		Assert.Equal("Full House", FeedbackOverlay.Instance.messageLabel.text);
		Host.Step(3f);

		Play(0, 1, 2, 3, 4, 5);
		// Hand 0 pays back exactly the bet, so credits stay at 1030.
		Assert.Equal(1030m - 5 + 5, App.Player.credits);
		Host.Step(3f);

		// Hand 10 is a loss: 1030 - 5 = 1025, with the try-again overlay shown.
		Play(10, 1, 2, 3, 4, 5);
		Assert.Equal(1025m, App.Player.credits);
		Assert.Equal("0", game.winLabel.text);
		Assert.True(FeedbackOverlay.Instance.tryAgainGameobject.activeSelf);
	}

	[Fact]
	public void DeucesWildPaysFourDeucesTwoHundredTimes()
	{
		GameController.gameMode = GameController.GameMode.DEUCES_WILD;
		StartTable(false);

		Play(9, 1, 2, 3, 4, 5);

		// Four deuces on a bet of 5 pays 1000, which is 200 times the bet.
		Assert.Equal(1000m - 5 + 1000, App.Player.credits);
		Assert.Equal("4 Deuces", FeedbackOverlay.Instance.messageLabel.text);
	}

	[Fact]
	public void BetStepsAlongTheLadderAndDealingWithoutTheCreditsOpensOutOfCredits()
	{
		StartTable(false);
		Click("BetButton");
		// The first click raises the bet to 10 and the second brings it back to 5.
		Assert.Equal("10", game.betLabel.text);
		Click("BetButton");
		Assert.Equal("5", game.betLabel.text);

		// Leaves 3 credits, below the bet of 5, so the deal must be refused without charging and
		// without turning any cards face up.
		App.Player.AddCredits(-997);
		Click("DealButton");
		Host.Step(Host.FrameSeconds);

		Assert.Equal(3m, App.Player.credits);
		Assert.True(game.outOfCreditsPopup.gameObject.activeSelf);
		Assert.False(game.cardFronts[0].activeSelf);
	}

	[Fact]
	public void BetsAreCountedIntoTheBetModeThatSetsTheLowCreditsThreshold()
	{
		// Clears the stored bet sessions so the count starts from zero.
		CurrencyMode.resetData();
		StartTable(false);
		Click("BetButton");
		Play(-1);
		Host.Step(3f);
		Play(-1);

		// After two hands at the raised bet, the stored session data is expected to hold this
		// entry. The recalculated threshold must match it.
		Assert.Contains("\"8\":2", PlayerPrefs.GetString("Mode_CreditBetSessions"));
		game.ForceRecalculateLowCreditsThreshold();
		Assert.Equal(8m, game.lowCreditsThreshold);
	}

	[Fact]
	public void BetAtTheKeyChanceThresholdTurnsACardIntoAKeyThatIsGranted()
	{
		StartTable(false);
		// Setting the first bet step to 200 and adding 1000 credits makes the first deal use a bet
		// large enough to trigger the key card.
		Economy.bets[0] = 200;
		App.Player.AddCredits(1000);

		Click("DealButton");
		Host.Step(3f);

		Assert.Equal(11, App.Player.Properties.keys);
		Assert.True(FeedbackOverlay.Instance.getKeyGameobject.activeSelf);
	}

	[Fact]
	public void NewPlayersFirstDealAndItsDrawAreStagedToPay()
	{
		// A fixed seed makes the random deals repeatable. The staging is checked twice, with a
		// draw after holding all cards and with one holding none.
		Random.InitState(7);
		StartTable(true);
		Play(-1, 1, 2, 3, 4, 5);
		// More than 995 means the staged hand paid something back on top of the 5 bet.
		Assert.True(App.Player.credits > 995m);

		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		Host.Reset();
		StartTable(true);
		Play(-1);
		Assert.True(App.Player.credits > 995m);
	}

	[Fact]
	public void PayTableShowsTheModesRowsAndJackpotSprite()
	{
		GameController.gameMode = GameController.GameMode.DEUCES_WILD;
		StartTable(false);
		PayTableUI table = Object.FindObjectOfType<PayTableUI>();

		Assert.Equal("3 of a Kind", table.payoutLabels[0].text);
		// Index 8 is the four-deuces row, and the second jackpot sprite belongs to Deuces Wild.
		Assert.Equal("x200", table.payoutMuliplierLabels[8].text);
		Assert.True(table.payoutGroups[8].activeSelf);
		Assert.True(table.jackpotSprites[1].activeSelf);
		Assert.False(table.jackpotSprites[0].activeSelf);
	}

	[Fact]
	public void JackpotGrowsIsClaimedWithTheMultiplierAndAnotherWinnerZeroesIt()
	{
		// Server knobs turn on a progressive jackpot that starts at 0, so any growth comes from
		// the rate.
		WriteServerData("{\"knobs\": {\"progressive_jackpot\": {\"enabled\": true, \"initial\": 0, \"rate\": [2, 2], \"reset\": [3600, 3600]}}}");
		StartTable(false);
		Host.Step(Host.FrameSeconds * 2);
		UILabel jackpot = Object.FindObjectOfType<PayTableUI>().progressiveJackpotLabel;
		int shown = int.Parse(jackpot.text.Replace(",", ""));
		// A real sleep, not a host step, passes before the next frame. The shown value is then
		// expected to be larger.
		System.Threading.Thread.Sleep(1100);
		Host.Step(Host.FrameSeconds);
		Assert.True(int.Parse(jackpot.text.Replace(",", "")) > shown);

		Click("BetButton");
		// The cheat makes the next hand win the jackpot. At bet 10 the bet is returned and the
		// claimed amount is added.
		game.jackpotCheat = true;
		Play(0, 1, 2, 3, 4, 5);
		Assert.Equal("x1", game.jackpotMultiplierManager.multiplierLabel.text);
		int claimed = App.Player.Properties.SyncJackpot;
		Assert.True(claimed > shown);
		Assert.Equal(1000m - 10 + 10 + claimed, App.Player.credits);

		ServerHandler.Instance.RequestDataFlush(true);
		Host.Step(Host.FrameSeconds);
		// The claimed amount must appear in the data sent to the server on the next flush.
		Assert.Contains("\"jackpot\":" + claimed, File.ReadAllText(Path.Combine(dataPath, "server-received.json")));

		// A jackpot message from another player is expected to reset the shown jackpot to 0 and
		// open a popup naming that winner.
		WriteServerData("{\"player\": {\"last_message\": 5000, \"messages\": [{\"message_type\": \"jackpot\", \"message\": \"12,345\", \"player_name\": \"Ann\", \"avatar_id\": 3, \"club_name\": \"\", \"timestamp\": 4900}]}}");
		ServerHandler.Instance.RequestDataFlush(true);
		Host.Step(Host.FrameSeconds * 2);
		Assert.Equal("0", jackpot.text);
		JackpotWinnerPopup popup = ConnectionlessPopupManager.GetWindow<JackpotWinnerPopup>();
		Host.Step(3f);
		Assert.True(popup.gameObject.activeSelf);
		Assert.StartsWith("Ann \n", popup.jackpotWinnerLabel.text);
	}
}
