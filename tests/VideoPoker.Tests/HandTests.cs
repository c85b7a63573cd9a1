/*
 * Checks poker hand scoring through calculatePayoutIndex, where a negative index means the hand
 * pays nothing. The tests cover debug and forced hands, the staged first hand, and hand-built
 * hands in Jacks or Better and Deuces Wild. Card numbers follow the suit and rank layout noted in
 * the Jacks or Better test.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HandTests : GameTest
{
	/// <summary>
	/// The global game mode is set before the hand is built, and the hand type is chosen to match
	/// it. Other checks in these tests, such as isWildCard, read the global mode rather than the
	/// hand.
	/// </summary>
	static PokerHand Hand(GameController.GameMode mode, params int[] cards)
	{
		GameController.gameMode = mode;
		PokerHand hand = mode == GameController.GameMode.JACKS_OR_BETTER ? (PokerHand)new PokerHandJacksOrBetter() : new PokerHandDeucesWild();
		foreach (int card in cards)
		{
			hand.addCard(new PokerCard(card));
		}
		return hand;
	}

	[Fact]
	public void DebugHandsScoreAsTheirButtonsNameThem()
	{
		GameController.gameMode = GameController.GameMode.JACKS_OR_BETTER;
		for (int code = 0; code <= 8; code++)
		{
			// Debug codes 0 to 8 in Jacks or Better score a payout index equal to their own code.
			Assert.Equal(code, new PokerDeck().drawDebugHand(code).calculatePayoutIndex());
		}
		GameController.gameMode = GameController.GameMode.DEUCES_WILD;
		// In Deuces Wild, debug codes 9, 11 and 10 score 8, 7 and 5.
		Assert.Equal(8, new PokerDeck().drawDebugHand(9).calculatePayoutIndex());
		Assert.Equal(7, new PokerDeck().drawDebugHand(11).calculatePayoutIndex());
		Assert.Equal(5, new PokerDeck().drawDebugHand(10).calculatePayoutIndex());
		GameController.gameMode = GameController.GameMode.JACKS_OR_BETTER;
		Assert.Equal(4, new PokerDeck().drawFlush().calculatePayoutIndex());
	}

	[Fact]
	public void ForcedHandsTakeTheirCardsOutOfTheDeck()
	{
		GameController.gameMode = GameController.GameMode.JACKS_OR_BETTER;
		for (int code = 0; code <= 12; code++)
		{
			PokerDeck deck = new PokerDeck();
			foreach (PokerCard card in deck.drawDebugHand(code).cards)
			{
				// faceValue - 1 + 13 * suit rebuilds the deck number, so a card with face value 1
				// in suit 2 is 26. Each card in the hand must be gone from the deck, leaving 52 -
				// 5 = 47.
				Assert.False(deck.checkCardExist(card.faceValue - 1 + 13 * (int)card.suit), "hand " + code);
			}
			Assert.Equal(47, deck.cardsRemaining());
		}
	}

	[Fact]
	public void StagedFirstHandsTakeTheirCardsOutOfTheDeck()
	{
		for (int seed = 0; seed < 60; seed++)
		{
			Random.InitState(seed);
			PokerDeck deck = new PokerDeck();
			PokerHand hand = Hand(GameController.GameMode.JACKS_OR_BETTER);
			// The staged draw can report failure, so it is retried until it succeeds. For each of
			// 60 seeds, the result must leave 47 cards and pay something.
			while (!hand.drawCheatedFTUXFirstHand(deck))
			{
			}
			Assert.Equal(47, deck.cardsRemaining());
			Assert.True(hand.calculatePayoutIndex() >= 0);
		}
	}

	[Fact]
	public void JacksOrBetterPaysOnlyHighPairsAndAceCanBeLowOrHigh()
	{
		// 0-12 diamonds, 13-25 clubs, 26-38 hearts, 39-51 spades; rank = n % 13 + 1.
		Assert.Equal(-1, Hand(GameController.GameMode.JACKS_OR_BETTER, 9, 22, 1, 16, 30).calculatePayoutIndex());
		// The -1 hand pairs 9 and 22, both tens (9 % 13 + 1 and 22 % 13 + 1), which is below
		// jacks. Cards 0 and 13 are two aces, the lowest paying hand.
		Assert.Equal(0, Hand(GameController.GameMode.JACKS_OR_BETTER, 0, 13, 1, 16, 30).calculatePayoutIndex());
		// Ranks 1, 2, 3, 4, 5 form an ace-low straight, and ranks 1, 10, 11, 12, 13 form an
		// ace-high one; both score 3.
		Assert.Equal(3, Hand(GameController.GameMode.JACKS_OR_BETTER, 0, 14, 28, 42, 4).calculatePayoutIndex());
		Assert.Equal(3, Hand(GameController.GameMode.JACKS_OR_BETTER, 0, 22, 36, 50, 12).calculatePayoutIndex());
		// Ranks 11, 11, 11, 5, 5 make a full house, index 5.
		Assert.Equal(5, Hand(GameController.GameMode.JACKS_OR_BETTER, 10, 23, 36, 4, 17).calculatePayoutIndex());
	}

	[Fact]
	public void DeucesAreWildAndLowMatchesDoNotPay()
	{
		// Ranks 1, 1, 5, 6, 8 make a pair of aces, which pays nothing in Deuces Wild. Card 14 has
		// rank 14 % 13 + 1 = 2, a deuce.
		Assert.True(Hand(GameController.GameMode.DEUCES_WILD, 0, 13, 4, 18, 33).calculatePayoutIndex() < 0);
		Assert.True(new PokerCard(14).isWildCard);
		// A deuce with a pair of aces (ranks 2, 1, 1) makes three of a kind, index 0.
		Assert.Equal(0, Hand(GameController.GameMode.DEUCES_WILD, 1, 0, 13, 18, 33).calculatePayoutIndex());
		// Two deuces (1 and 14) with three fives (4, 17, 30) score 6.
		Assert.Equal(6, Hand(GameController.GameMode.DEUCES_WILD, 1, 14, 4, 17, 30).calculatePayoutIndex());
		// Cards 48 to 51 and 39 are spades with ranks 10, 11, 12, 13 and 1, a royal flush with no
		// deuce, index 9.
		Assert.Equal(9, Hand(GameController.GameMode.DEUCES_WILD, 48, 49, 50, 51, 39).calculatePayoutIndex());
	}
}
