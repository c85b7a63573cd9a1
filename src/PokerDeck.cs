/*
 * Tracks which of the 52 card numbers, 0 through 51, are still free, and deals cards from that
 * pool. drawCard takes a random number from the pool. useCard and checkCardExist let the hand
 * classes reserve numbers they place themselves, using the same use call that cardFinder in
 * PokerHandDeucesWild relies on to keep a number out of later rolls. drawFlush and drawDebugHand
 * build fixed five-card hands. Each creates the hand subclass that matches GameController.gameMode
 * and passes every placed number to use, so the pool and the hand stay in step.
 */
using UnityEngine;

public class PokerDeck
{
    /// <summary>
    /// The single pool every method below reads or changes, so one PokerDeck instance stands for
    /// one deal's worth of cards.
    /// </summary>
    private RandomSet cardRoller = new RandomSet();

    public PokerDeck()
    {
        // Both ends are included, as the addIntRange calls elsewhere that end on a count minus one
        // show, which gives 52 numbers.
        cardRoller.addIntRange(0, 51);
    }

    /// <summary>
    /// Counts what is left in the pool; the drawing loops in PokerHandDeucesWild.setNearMiss give
    /// up when this reaches zero.
    /// </summary>
    public int cardsRemaining()
    {
        return cardRoller.count();
    }

    /// <summary>
    /// Rolls a number from the pool and wraps it in a PokerCard; the suit and face of the card come
    /// from how PokerCard reads that number.
    /// </summary>
    public PokerCard drawCard()
    {
        int cardNum = cardRoller.roll();
        return new PokerCard(cardNum);
    }

    /// <summary>
    /// Reserves a number that was chosen elsewhere, such as a rigged card, so the pool treats it
    /// like a drawn one; the rigging code confirms it with checkCardExist before calling this.
    /// </summary>
    public void useCard(int cardNum)
    {
        cardRoller.use(cardNum);
    }

    /// <summary>
    /// True while cardNum is still in the pool. The rigging code in PokerHandDeucesWild tests each
    /// number it plans to place with this before any card goes into the hand, so a failed attempt
    /// changes nothing.
    /// </summary>
    public bool checkCardExist(int cardNum)
    {
        return cardRoller.itemExist(cardNum);
    }

    /// <summary>
    /// Builds a hand from the fixed numbers 9, 10, 11, 12 and 2, passing each to use as it is
    /// added. When the mode is neither Jacks or Better nor Deuces Wild, the hand stays a plain
    /// PokerHand, whose calculatePayoutIndex returns -1. No checkCardExist call guards these
    /// numbers, so they are placed even if the pool no longer holds them.
    /// </summary>
    public PokerHand drawFlush()
    {
        PokerHand hand = new PokerHand();
        if (GameController.gameMode == GameController.GameMode.JACKS_OR_BETTER)
        {
            hand = new PokerHandJacksOrBetter();
        }
        else if (GameController.gameMode == GameController.GameMode.DEUCES_WILD)
        {
            hand = new PokerHandDeucesWild();
        }

        hand.addCard(new PokerCard(9));
        cardRoller.use(9);
        hand.addCard(new PokerCard(10));
        cardRoller.use(10);
        hand.addCard(new PokerCard(11));
        cardRoller.use(11);
        hand.addCard(new PokerCard(12));
        cardRoller.use(12);
        hand.addCard(new PokerCard(2));
        cardRoller.use(2);

        return hand;
    }

    /// <summary>
    /// Returns a preset hand chosen by handType and created as the mode's subclass, as in
    /// drawFlush. The case labels name the hand each preset is for. Each fixed number is passed to
    /// use right after it is added, which keeps the pool in step with the hand.
    /// </summary>
    public PokerHand drawDebugHand(int handType)
    {
        PokerHand hand = new PokerHand();
        if (GameController.gameMode == GameController.GameMode.JACKS_OR_BETTER)
        {
            hand = new PokerHandJacksOrBetter();
        }
        else if (GameController.gameMode == GameController.GameMode.DEUCES_WILD)
        {
            hand = new PokerHandDeucesWild();
        }

        // handType 1 through 12 selects a preset. Nothing checks that a number is still free, so
        // calling this twice on one deck can place a number that is already taken.
        switch(handType)
        {
            case 1: //ROYAL FLUSH
                hand.addCard(new PokerCard(6));
                cardRoller.use(6);
                hand.addCard(new PokerCard(49));
                cardRoller.use(49);
                hand.addCard(new PokerCard(19));
                cardRoller.use(19);
                hand.addCard(new PokerCard(36));
                cardRoller.use(36);
                hand.addCard(new PokerCard(16));
                cardRoller.use(16);
                break;
            case 2: //STRAIGHT FLUSH
                hand.addCard(new PokerCard(44));
                cardRoller.use(44);
                hand.addCard(new PokerCard(49));
                cardRoller.use(49);
                hand.addCard(new PokerCard(23));
                cardRoller.use(23);
                hand.addCard(new PokerCard(36));
                cardRoller.use(36);
                hand.addCard(new PokerCard(16));
                cardRoller.use(16);
                break;
            case 3: //FOUR OF A KIND
                hand.addCard(new PokerCard(16));
                cardRoller.use(16);
                hand.addCard(new PokerCard(6));
                cardRoller.use(6);
                hand.addCard(new PokerCard(44));
                cardRoller.use(44);
                hand.addCard(new PokerCard(30));
                cardRoller.use(30);
                hand.addCard(new PokerCard(41));
                cardRoller.use(41);
                break;
            case 4: //FULL HOUSE
                hand.addCard(new PokerCard(3));
                cardRoller.use(3);
                hand.addCard(new PokerCard(8));
                cardRoller.use(8);
                hand.addCard(new PokerCard(6));
                cardRoller.use(6);
                hand.addCard(new PokerCard(12));
                cardRoller.use(12);
                hand.addCard(new PokerCard(2));
                cardRoller.use(2);
                break;
            case 5: //FLUSH
                hand.addCard(new PokerCard(6));
                cardRoller.use(6);
                hand.addCard(new PokerCard(49));
                cardRoller.use(49);
                hand.addCard(new PokerCard(23));
                cardRoller.use(23);
                hand.addCard(new PokerCard(36));
                cardRoller.use(36);
                hand.addCard(new PokerCard(19));
                cardRoller.use(19);
                break;
            case 6: //FIVE OF A KIND
                hand.addCard(new PokerCard(6));
                cardRoller.use(6);
                hand.addCard(new PokerCard(32));
                cardRoller.use(32);
                hand.addCard(new PokerCard(45));
                cardRoller.use(45);
                hand.addCard(new PokerCard(39));
                cardRoller.use(39);
                hand.addCard(new PokerCard(19));
                cardRoller.use(19);
                break;
            case 7: //STRAIGHT
                hand.addCard(new PokerCard(20));
                cardRoller.use(20);
                hand.addCard(new PokerCard(22));
                cardRoller.use(22);
                hand.addCard(new PokerCard(23));
                cardRoller.use(23);
                hand.addCard(new PokerCard(19));
                cardRoller.use(19);
                hand.addCard(new PokerCard(21));
                cardRoller.use(21);
                break;
            case 8: //THREE OF A KIND
                hand.addCard(new PokerCard(49));
                cardRoller.use(49);
                hand.addCard(new PokerCard(51));
                cardRoller.use(51);
                hand.addCard(new PokerCard(39));
                cardRoller.use(39);
                hand.addCard(new PokerCard(50));
                cardRoller.use(50);
                hand.addCard(new PokerCard(48));
                cardRoller.use(48);
                break;
            case 9: //TWO PAIR
                hand.addCard(new PokerCard(1));
                cardRoller.use(1);
                hand.addCard(new PokerCard(14));
                cardRoller.use(14);
                hand.addCard(new PokerCard(27));
                cardRoller.use(27);
                hand.addCard(new PokerCard(40));
                cardRoller.use(40);
                hand.addCard(new PokerCard(2));
                cardRoller.use(2);
                break;
            case 10: //ONE PAIR
                hand.addCard(new PokerCard(1));
                cardRoller.use(1);
                hand.addCard(new PokerCard(14));
                cardRoller.use(14);
                hand.addCard(new PokerCard(28));
                cardRoller.use(28);
                hand.addCard(new PokerCard(29));
                cardRoller.use(29);
                hand.addCard(new PokerCard(30));
                cardRoller.use(30);
                break;
            case 11: //HIGH CARD
                hand.addCard(new PokerCard(49));
                cardRoller.use(49);
                hand.addCard(new PokerCard(51));
                cardRoller.use(51);
                hand.addCard(new PokerCard(39));
                cardRoller.use(39);
                hand.addCard(new PokerCard(1));
                cardRoller.use(1);
                hand.addCard(new PokerCard(48));
                cardRoller.use(48);
                break;
            // Any handType outside 1 to 11, including 0 and negative values, falls through to the
            // JUNK preset.
            default:
            case 12: //JUNK
                hand.addCard(new PokerCard(44));
                cardRoller.use(44);
                hand.addCard(new PokerCard(49));
                cardRoller.use(49);
                hand.addCard(new PokerCard(1));
                cardRoller.use(1);
                hand.addCard(new PokerCard(36));
                cardRoller.use(36);
                hand.addCard(new PokerCard(16));
                cardRoller.use(16);
                break;
        }

        return hand;
    }
}
