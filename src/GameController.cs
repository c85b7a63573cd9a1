using System;
using UnityEngine;

/// <summary>
/// Drives the poker table through StateMachine's turn cycle: take the bet, deal five cards, let
/// the player hold, draw the rest and pay the hand from Payouts.
/// </summary>
public class GameController : MonoSingleton<GameController>
{
	public enum GameMode
	{
		JACKS_OR_BETTER,
		DEUCES_WILD
	}

	public static GameMode gameMode = GameMode.JACKS_OR_BETTER;

	// The five cards of the table, as the scene wires them.
	public GameObject[] cardFronts;
	public GameObject[] cardBacks;
	public GameObject[] cardBackgrounds;
	public GameObject[] holdButtons;

	public UILabel creditsLabel;
	public UILabel betLabel;
	public UILabel winLabel;
	public GameObject giftIndicator;
	public SecretGiftAnimation secretGiftAnimation;
	public LevelupFrictionless levelupFrictionless;
	public OutOfCreditsPopup outOfCreditsPopup;
	public JackpotMultiplierManager jackpotMultiplierManager;

	/// <summary>
	/// A debug button's hand code (see PokerDeck.drawDebugHand) deals that fixed hand next; -1 deals
	/// at random.
	/// </summary>
	public int debugHandType = -1;
	public bool forceBigWinDebug = false;
	public bool jackpotCheat = false;
	public decimal lowCreditsThreshold;

	private StateMachine stateMachine = new StateMachine();
	private PokerDeck deck;
	private PokerHand hand;
	private int betIndex = 0;
	private decimal currentBet;
	private int cardsToFlip;
	private bool tutorialHand = false;
	private bool bonusApplied = false;

	void Awake()
	{
		NotificationCenter.DefaultCenter.AddObserver(this, "UpdatePlayerStats");
	}

	void Update()
	{
		string state = stateMachine.currentState;
		if (state == StateMachine.SceneLoadDelay)
		{
			// Waits for the app to have loaded the player.
			if (App.Player != null)
			{
				tutorialHand = App.Player.isNew && hand == null;
				ForceRecalculateLowCreditsThreshold();
				stateMachine.incrementState();
			}
		}
		else if (state == StateMachine.SetFreshHand)
		{
			if (hand != null)
			{
				foreach (PokerCard card in hand.cards)
				{
					card.isHeld = false;
					card.markHeld();
				}
			}
			UpdatePlayerStats();
			stateMachine.incrementState();
		}
	}

	void LateUpdate()
	{
		ProgressiveJackpot.Update();
	}

	/// <summary>
	/// The bet button: steps up Economy's bet ladder, back to the lowest bet after the highest.
	/// </summary>
	public void OnBetClicked()
	{
		if (stateMachine.currentState != StateMachine.AwaitingBet)
		{
			return;
		}
		betIndex = (betIndex + 1) % Economy.getBetCount();
		UpdatePlayerStats();
	}

	/// <summary>
	/// The deal/draw button: deals a new hand while a bet is awaited, draws while cards are held.
	/// </summary>
	public void OnDealClicked()
	{
		if (stateMachine.currentState == StateMachine.AwaitingBet)
		{
			stateMachine.incrementState();
			if (ChargeCredits())
			{
				stateMachine.incrementState();
				GenerateHand();
				stateMachine.incrementState();
			}
			else
			{
				stateMachine.currentState = StateMachine.AwaitingBet;
			}
		}
		else if (stateMachine.currentState == StateMachine.AwaitingHolds && cardsToFlip == 0)
		{
			stateMachine.incrementState();
			GenerateDraw();
			stateMachine.incrementState();
			RedeemHand();
			stateMachine.incrementState();
		}
	}

	/// <summary>
	/// A card's hold button, sent with the button: it holds or releases the card at its index.
	/// </summary>
	public void OnHoldClicked(GameObject button)
	{
		if (stateMachine.currentState != StateMachine.AwaitingHolds || cardsToFlip > 0)
		{
			return;
		}
		int index = Array.IndexOf(holdButtons, button);
		if (index >= 0)
		{
			PokerCard card = hand.cards[index];
			card.isHeld = !card.isHeld;
			card.markHeld();
		}
	}

	private bool ChargeCredits()
	{
		currentBet = Economy.getBet(betIndex);
		if (App.Player.credits < currentBet)
		{
			AbstractWindowsManager.Instance.AddToQueue(outOfCreditsPopup.gameObject);
			return false;
		}
		App.Player.AddCredits(-currentBet);
		App.Player.SaveState();
		CurrencyMode.makeCreditBet(currentBet);
		CurrencyMode.storeData();
		Economy.addBetToSecretBonus(currentBet);
		jackpotMultiplierManager.updateMultiplier((int)currentBet);
		winLabel.text = "";
		UpdatePlayerStats();
		return true;
	}

	private void GenerateHand()
	{
		deck = new PokerDeck();
		if (debugHandType >= 0)
		{
			hand = deck.drawDebugHand(debugHandType);
			debugHandType = -1;
		}
		else if (forceBigWinDebug)
		{
			hand = deck.drawFlush();
		}
		else
		{
			hand = NewHand();
			if (tutorialHand)
			{
				while (!hand.drawCheatedFTUXFirstHand(deck))
				{
				}
			}
			else
			{
				for (int i = 0; i < cardFronts.Length; i++)
				{
					hand.addCard(deck.drawCard());
				}
			}
		}

		int keyCard = hand.determineKeyResult(currentBet, App.Player.level);
		if (keyCard >= 0)
		{
			hand.cards[keyCard].isKeyCard = true;
		}
		cardsToFlip = hand.cards.Count;
		for (int i = 0; i < hand.cards.Count; i++)
		{
			Render(hand.cards[i], i, i);
		}
	}

	private static PokerHand NewHand()
	{
		if (gameMode == GameMode.DEUCES_WILD)
		{
			return new PokerHandDeucesWild();
		}
		return new PokerHandJacksOrBetter();
	}

	/// <summary>
	/// Shows the card in its place on the table; a new card shows its back and flips after the
	/// delay.
	/// </summary>
	private void Render(PokerCard card, int index, int delayMultiplier)
	{
		card.cardFront = cardFronts[index];
		card.cardBack = cardBacks[index];
		card.cardBackground = cardBackgrounds[index];
		NGUITools.SetActive(card.cardFront, true);
		card.render(this, delayMultiplier);
	}

	/// <summary>
	/// Invoked by PokerCard.render for each new card, in the order they were rendered: shows the
	/// next card's face.
	/// </summary>
	private void cardFlipCallback()
	{
		foreach (PokerCard card in hand.cards)
		{
			if (card.flipped && card.cardBack.activeSelf)
			{
				card.render(this);
				cardsToFlip--;
				if (SoundController.Instance != null)
				{
					SoundController.Instance.PlaySound(SoundCondition.CARD_THUMP);
				}
				return;
			}
		}
	}

	/// <summary>
	/// Invoked by PokerCard.render once a key card shows: the player gets the key.
	/// </summary>
	private void keyCardCallback()
	{
		App.Player.Properties.keys++;
		App.Player.SaveState();
		FeedbackOverlay.Instance.showMessage("", "1", FeedbackType.KEY);
		UpdatePlayerStats();
	}

	private void GenerateDraw()
	{
		if (tutorialHand)
		{
			hand.cheatedFTUXSecondHand(deck);
			tutorialHand = false;
		}
		else
		{
			for (int i = 0; i < hand.cards.Count; i++)
			{
				if (!hand.cards[i].isHeld)
				{
					hand.replaceCard(deck.drawCard(), i);
				}
			}
			if (hand.calculatePayoutIndex(false) < 0)
			{
				hand.setNearMiss(deck);
			}
		}
		for (int i = 0; i < hand.cards.Count; i++)
		{
			if (!hand.cards[i].flipped)
			{
				cardsToFlip++;
				Render(hand.cards[i], i, 0);
			}
		}
	}

	/// <summary>
	/// Pays the hand: the bet times the row's multiplier, doubled by an applied bonus, plus the
	/// progressive jackpot on a royal flush.
	/// </summary>
	private void RedeemHand()
	{
		int payoutIndex = hand.calculatePayoutIndex(true);
		foreach (PokerCard card in hand.cards)
		{
			card.markWinner();
		}
		if (payoutIndex < 0)
		{
			winLabel.text = "0";
			FeedbackOverlay.Instance.showMessage("", "", FeedbackType.LOSS);
		}
		else
		{
			bool deuces = gameMode == GameMode.DEUCES_WILD;
			int multiplier = (deuces ? Payouts.MultiplierTableDeucesWild : Payouts.MultiplierTableJacks)[payoutIndex];
			decimal win = currentBet * multiplier;
			bool bonus = bonusApplied;
			if (bonus)
			{
				win *= 2;
				bonusApplied = false;
			}
			bool royal = payoutIndex == (deuces ? 9 : 8);
			if (royal || jackpotCheat)
			{
				win += ProgressiveJackpot.ClaimJackpot();
			}
			App.Player.AddCredits(win);
			winLabel.text = win.ToString(Game.numberFormat);
			string handName = (deuces ? Payouts.LabelTableDeucesWild : Payouts.LabelTableJacks)[payoutIndex];
			FeedbackOverlay.Instance.showMessage(handName, win.ToString(Game.numberFormat), FeedbackType.WIN, WindowsManager.WindowAttributes.DefaultPriorityIndex, bonus);
			if (SoundController.Instance != null)
			{
				SoundController.Instance.PlaySound(multiplier >= 25 ? SoundCondition.WIN_BIG : (multiplier >= 5 ? SoundCondition.WIN_MEDIUM : SoundCondition.WIN_SMALL));
			}
		}
		GrantExpCheckForLevelup(currentBet);
		App.Player.SaveState();
		UpdatePlayerStats();
		if (App.Player.credits < lowCreditsThreshold)
		{
			TriggerIncentiveAds();
		}
	}

	/// <summary>
	/// Adds the XP; each time the experience reaches Economy.xpNeeded the player goes up a level,
	/// and the level-up window opens: the table's frictionless one when it holds one, else the
	/// popup. A secret gift level queues the table's gift animation.
	/// </summary>
	public static void GrantExpCheckForLevelup(decimal amount)
	{
		Player player = App.Player;
		GameController table = Instance;
		bool leveledUp = false;
		player.experience += (int)amount;
		while (player.experience >= Economy.xpNeeded)
		{
			player.experience -= Economy.xpNeeded;
			player.level++;
			Economy.setLevel(player.level);
			leveledUp = true;
			NotificationCenter.DefaultCenter.PostNotification(null, "OnLevelUp");
			if (Economy.awardSecretCreditBonus && table != null && table.secretGiftAnimation != null)
			{
				AbstractWindowsManager.Instance.AddToQueue(table.secretGiftAnimation.gameObject);
				Economy.resetSecretBonusContrib();
			}
		}
		player.SaveState();
		NotificationCenter.DefaultCenter.PostNotification(null, "UpdatePlayerStats");
		if (leveledUp && table != null && table.levelupFrictionless != null)
		{
			table.levelupFrictionless.TurnOn();
		}
		else if (leveledUp)
		{
			ConnectionlessPopupManager.EnableWindow<LevelupPopup>();
		}
	}

	/// <summary>
	/// Credits below the player's usual bet count as low.
	/// </summary>
	public void ForceRecalculateLowCreditsThreshold()
	{
		lowCreditsThreshold = CurrencyMode.getCreditBetMode();
	}

	public void TriggerIncentiveAds()
	{
		ConnectionlessPopupManager.EnableWindow<WatchVideosPopupStandalone>();
	}

	public void ToggleGiftIndicator(bool show)
	{
		NGUITools.SetActive(giftIndicator, show);
	}

	/// <summary>
	/// The next win pays double.
	/// </summary>
	public void ApplyBonus()
	{
		bonusApplied = true;
	}

	void UpdatePlayerStats()
	{
		creditsLabel.text = App.Player.credits.ToString(Game.numberFormat);
		betLabel.text = Economy.getBet(betIndex).ToString(Game.numberFormat);
	}
}
