/*
 * Holds an ordered list of cards plus the scoring and rigging hooks that game-mode subclasses
 * override. The base versions return -1 or false, or do nothing. Shared helpers count held cards,
 * swap cards by index and roll a random key reward from the bet and level.
 */
using UnityEngine;
using System.Collections.Generic;

public class PokerHand
{
    protected List<PokerCard> _cards;
    public List<PokerCard> cards { get { return _cards; } }

    public PokerHand()
    {
        _cards = new List<PokerCard>();
    }

    /// <summary>
    /// Indexed by the ordered-pair count from calculateMatches: 2 for a pair, 6 for three of a
    /// kind, 8 for a full house and 12 for four of a kind; -1 marks counts with no payout.
    /// </summary>
    protected static int[] tuplePayouts = new int[]{-1,-1,0,-1,1,-1,2,-1,5,-1,-1,-1,6};

    public void addCard(PokerCard card)
    {
        _cards.Add(card);
    }

    /// <summary>
    /// Uses a zero-based index, unlike getCard, and calls discard on the card it drops.
    /// </summary>
    public void replaceCard(PokerCard newCard, int index)
    {
        PokerCard oldCard = _cards[index];
        oldCard.discard();
        _cards[index] = newCard;
    }

    public PokerCard getCard(int position)
    {
        return _cards[position - 1];
    }

    public virtual int calculatePayoutIndex(bool setHighlights=true)
    {
        return -1;
    }

    public virtual bool drawCheatedFTUXFirstHand(PokerDeck deck, bool replace=false)
    {
        return false;
    }

    public virtual void cheatedFTUXSecondHand(PokerDeck deck)
    {
        
    }

    public virtual void setNearMiss(PokerDeck deck)
    {
        
    }

    /// <summary>
    /// The chance of a key is currentBet divided by the level's table entry, doubled while the key
    /// happy hour is active. For example, a bet of 5 against 50 gives 0.1, or 0.2 when doubled. On
    /// success it returns 0 to 4; otherwise it returns -1.
    /// </summary>
    public int determineKeyResult(decimal currentBet, int currentLevel)
    {
        decimal chanceThreshold = (decimal)Utility.ExtendedIndexTable(Payouts.KeyChanceTable, currentLevel-1);
        decimal betRatio = currentBet / chanceThreshold;
        
        if (HappyHourLogic.CheckActive("2x_Key_Rate"))
        {
            betRatio *= 2;
        }
        
        if ((decimal)Random.Range(0f,1f) < betRatio)
        {
            return Random.Range(0,5);
        }
        return -1;
    }

    protected int numOfCardsHeld()
    {
        int cardsHeld = 0;
        for (int i = 0; i < _cards.Count; i++)
        {
            if (_cards[i].isHeld)
            {
                cardsHeld++;
            }
        }
        
        return cardsHeld;
    }

    protected virtual bool testForFlush()
    {
        return false;
    }
    protected virtual bool testForStraight(int lastVal = 0, int inARow = 0)
    {
        return false;
    }
    protected virtual int calculateMatches(bool setHighlights=true)
    {
        return -1;
    }

    /// <summary>
    /// True when the lowest face is 1 and the highest is 13; the faces in between are not checked,
    /// so this only means an ace-to-king run after a straight flush has been found.
    /// </summary>
    protected bool testForRoyal()
    {
        int lowestVal = 13;
        int highestVal = 1;
        foreach (PokerCard card in _cards)
        {
            if (card.faceValue < lowestVal)
            {
                lowestVal = card.faceValue;
            }

            if (card.faceValue > highestVal)
            {
                highestVal = card.faceValue;
            }
        }

        return lowestVal == 1 && highestVal == 13;
    }
}
