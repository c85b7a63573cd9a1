/*
 * Scores Deuces Wild hands, where cards flagged isWildCard stand in for any card, and rigs the
 * cards a player sees. calculatePayoutIndex runs the flush test first. It then runs the recursive
 * straight test, which marks spent wild cards isWildUsed and may set isWildRoyalFlush, and clears
 * those marks before falling back to the five-of-a-face check and pair counting.
 * drawCheatedFTUXFirstHand and cheatedFTUXSecondHand pick card numbers, confirm them with
 * deck.checkCardExist, and place them with addCard or replaceCard. setNearMiss instead draws from
 * the deck and keeps only cards that fit a near-miss pattern. Card numbers are treated as
 * faceValue minus 1, plus 13 times a suit index.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class PokerHandDeucesWild : PokerHand
{
    /// <summary>
    /// Set only by testForStraight, when a run leans on wild cards and every non-wild card is an
    /// ace or at least 10; calculatePayoutIndex clears it before each evaluation, because the
    /// straight test only ever sets it.
    /// </summary>
    private bool isWildRoyalFlush = false;

    public override int calculatePayoutIndex(bool setHighlights=true)
    {
        //Reset any highlights
        foreach (PokerCard c in _cards)
        {
            if (setHighlights)
            {
                c.winning = false;
            }
        }
        //Test for Flushes and Straights - Done in these methods
        //Deuces are Wild: There must be a non-wild card to determine suit for flushes
        isWildRoyalFlush = false;
        // testForStraight marks the wild cards it spends as isWildUsed and leaves them marked, so
        // ResetWildCards must run before anything else counts the remaining wilds.
        bool flush = testForFlush();
        bool straight = testForStraight(0, 0);
        ResetWildCards();

        if (flush || straight)
        {
            foreach (PokerCard c in _cards)
            {
                if (setHighlights)
                {
                    c.winning = true;
                }
            }
            
            // Cases where both tests pass are checked from the rarest down: four wild cards, then
            // the wild royal flag, then all non-wild cards sharing one face, then testForRoyal,
            // and otherwise 5.
            if (flush && straight)
            {
                if (GetNumberOfWildCards() == 4)
                {
                    return 8;
                }
                else if (isWildRoyalFlush)
                {
                    return 7;
                }
                else if(testForFive(true))
                {
                    return 6;
                }
                else if (testForRoyal())
                {
                    return 9;
                }
                else
                {
                    return 5;
                }
            }
            else if (GetNumberOfWildCards() == 3)
            {
                // Three wild cards with only a flush or only a straight take index 4, which is
                // checked ahead of the plain flush and straight results.
                return 4;
            }
            else if (flush)
            {
                return 2;
            }
            else if(straight)
            {
                return 1;
            }
        }
        else if (testForFive(setHighlights))
        {
            return 6;
        }
	
        //Matches
        int matches = calculateMatches(setHighlights);
        int retVal = PokerHand.tuplePayouts[matches];

        retVal -= 2;//Current payout chart goes Royal Flush, Straight Flush, Five of a kind, Four wilds
        // A negative result means no win, so any highlights set while counting are removed;
        // unmapped counts come out as -3.
        if (retVal < 0)
        {
            foreach (PokerCard c in _cards)
            {
                if (setHighlights)
                {
                    c.winning = false;
                }
            }
        }

        return retVal;
    }

    /// <summary>
    /// Places a rigged five-card hand: a flush on rolls below 20, a straight on rolls below 40, and
    /// otherwise three of a kind, with rolls of 80 or more adding two cards of a second face. With
    /// replace false the cards are appended, so the hand should start empty. With replace true the
    /// five existing cards are overwritten in order. Every deck check runs before any card is
    /// placed, so a false return leaves both the hand and the deck untouched.
    /// </summary>
    public override bool drawCheatedFTUXFirstHand(PokerDeck deck, bool replace=false)
    {
        int cheatNum = RandomSet.singleInRange(0, 100);

        if (cheatNum < 20) //Flush
        {
            int cheatSuit = RandomSet.singleInRange(1,4);
            RandomSet cardRoller = new RandomSet();
            // Suit s from 1 to 4 covers numbers (s - 1) * 13 through s * 13 - 1; for s = 2 that is
            // 13 to 25.
            cardRoller.addIntRange((cheatSuit - 1) * 13, cheatSuit * 13 - 1);
            List<int> cheatedHand = new List<int>();
            for (int i = 0; i < 5; i++)
            {
                int cardNum = cardRoller.roll();
                if (deck.checkCardExist(cardNum))
                {
                    cheatedHand.Add(cardNum);
                }
                else
                {
                    return false;
                }
            }

            while (cheatedHand.Count > 0)
            {
                if (!replace)
                {
                    addCard(new PokerCard(cheatedHand[0]));
                }
                else
                {
                    // With five cards still to place, the index is 0, and with one left it is 4,
                    // so positions are filled left to right.
                    replaceCard(new PokerCard(cheatedHand[0]), 5 - cheatedHand.Count);
                }
                deck.useCard(cheatedHand[0]);
                cheatedHand.RemoveAt(0);
            }
        }
        else if (cheatNum < 40) //Straight
        {
            // A start from 0 to 8 keeps the five consecutive positions inside 0 to 12. Each card
            // then gets its own random suit row, so the suits are mixed at random.
            int startRange = RandomSet.singleInRange(0, 8);
            RandomSet cardRoller = new RandomSet();
            cardRoller.addIntRange(startRange,startRange + 4);
            List<int> cheatedHand = new List<int>();
            for (int i = 0; i < 5; i++)
            {
                // Example: a roll of 5 in suit row 3 gives 5 + 26 = 31.
                int cardNum = cardRoller.roll() + (RandomSet.singleInRange(1,4)-1) * 13;
                if (deck.checkCardExist(cardNum))
                {
                    cheatedHand.Add(cardNum);
                }
                else
                {
                    return false;
                }
            }
            
            while (cheatedHand.Count > 0)
            {
                if (!replace)
                {
                    addCard(new PokerCard(cheatedHand[0]));
                }
                else
                {
                    replaceCard(new PokerCard(cheatedHand[0]), 5 - cheatedHand.Count);
                }
                deck.useCard(cheatedHand[0]);
                cheatedHand.RemoveAt(0);
            }
        }
        else //Three of a Kind (possibly with a Wild)
        {
            // The three cards share typeOfCard in suit rows 0, 1 and 2. Each is also used in
            // cardFinder, so the filler cards below cannot repeat them.
            int numberOfKinds = 3;
            RandomSet cardFinder = new RandomSet();
            cardFinder.addIntRange(0,51);
            RandomSet cheatedHand = new RandomSet();
            RandomSet typeSpawner = new RandomSet();
            typeSpawner.addIntRange(0,12);
            int typeOfCard = typeSpawner.roll();
            for (int i = 0; i < numberOfKinds; i++)
            {
                if (!deck.checkCardExist((i * 13) + typeOfCard))
                {
                    return false;
                }
                cardFinder.use ((i * 13) + typeOfCard);
                cheatedHand.add((i * 13) + typeOfCard, 1);
            }
            // The second face comes from another roll of the same typeSpawner, in suit rows 0 and
            // 1.
            if (cheatNum >=80) //Add second type of card
            {
                typeOfCard = typeSpawner.roll();

                for (int i = 0; i < 2; i++)
                {
                    if (!deck.checkCardExist((i * 13) + typeOfCard))
                    {
                        return false;
                    }
                    cardFinder.use ((i * 13) + typeOfCard);
                    cheatedHand.add((i * 13) + typeOfCard, 1);
                }
                
                // Setting 5 here only makes the filler loop run zero times, since three plus two
                // cards already make five.
                numberOfKinds = 5; //Now forcing five of a kind
            }

            // Without the second face, two filler cards come from cardFinder, which no longer
            // holds the three placed numbers.
            for (int i = 0; i < (5 - numberOfKinds); i++)
            {
                int nextCard = cardFinder.roll();
                if (!deck.checkCardExist(nextCard))
                {
                    return false;
                }
                cheatedHand.add(nextCard, 1);
            }
            
            // cheatedHand is a RandomSet, so the five cards come out in random order. The index
            // uses 4 rather than 5 because remainingCount is read after roll has taken a card,
            // giving 0 for the first card and 4 for the last.
            while (cheatedHand.remainingCount() > 0)
            {
                int cardToUse = cheatedHand.roll();
                if (!replace)
                {
                    addCard(new PokerCard(cardToUse));
                }
                else
                {
                    replaceCard(new PokerCard(cardToUse), 4 - cheatedHand.remainingCount());
                }

                deck.useCard(cardToUse);
            }
        }


        return true;
    }

    /// <summary>
    /// Steers the second deal toward a win based on what the player held. Five held cards need
    /// nothing. With no held cards, a fresh rigged hand is placed, retrying until
    /// drawCheatedFTUXFirstHand finds five free cards; each failed try changes nothing, so retrying
    /// is harmless. Otherwise the held non-wild cards are summarised, a fitting hand type is picked
    /// at random, and non-held cards are swapped for candidates of that type.
    /// </summary>
    public override void cheatedFTUXSecondHand(PokerDeck deck)
    {
        int heldNumber = numOfCardsHeld();
        if (heldNumber >= 5)
        {
            return;
        }
        else if (heldNumber <= 0)
        {
            while (!drawCheatedFTUXFirstHand(deck, true))
            {

            }
        }
        else
        {
            //CalcCheck
            int bigCard = 1;
            int smallCard = 13;
            bool isBig = true;
            bool hasAce = false;
            bool isFlush = true;
            int dup = -1;
            //FlushCheck
            List<int> values = new List<int>();
            PokerCard.Suit lastSuit = PokerCard.Suit.Club;
            // Only held non-wild cards are read. dup keeps the last repeated face, an ace sets
            // hasAce instead of moving bigCard and smallCard, isBig ends false on any face below
            // 10, and isFlush ends false once two of these cards differ in suit.
            foreach (PokerCard c in _cards)
            {
                if (c.isHeld && !c.isWildCard)
                {
                    if (values.Contains(c.faceValue))
                    {
                        dup = c.faceValue;
                    }
                    if (c.faceValue == 1)
                    {
                        hasAce = true;
                    }
                    else
                    {
                        if (c.faceValue < 10)
                        {
                            isBig = false;
                        }
                        if (bigCard < c.faceValue)
                        {
                            bigCard = c.faceValue;
                        }
                        if (smallCard > c.faceValue)
                        {
                            smallCard = c.faceValue;
                        }
                    }
                    if (values.Count > 0 && c.suit != lastSuit)
                    {
                        isFlush = false;
                    }
                    
                    lastSuit = c.suit;
                    values.Add(c.faceValue);
                }
            }
            // An ace counts as 14 when every other held face is 10 or more, and as 1 otherwise.
            // Example: holding Q, K and A gives a span from 12 to 14.
            if (hasAce)
            {
                if (isBig)
                {
                    bigCard = 14;
                }
                else
                {
                    smallCard = 1;
                }
            }
            // Counts held wild cards only, since non-held cards may be swapped out.
            int wildNum = GetNumberOfWildCards(true);
            RandomSet cheatType = new RandomSet();
            // A single held card becomes the face to build on, for both the same-face choice and
            // the three-of-a-kind choice.
            if (values.Count == 1)
            {
                dup = values[0];
            }

            // cheatType collects the allowed types with equal weight: 0 builds on one face, 3
            // builds three of a kind, 1 a straight and 2 a flush.
            if (values.Count < 4)
            {
                //More than one prevents a straight unless wilds
                //Wilds allow for more
                if (values.Count > 0 || wildNum > 0)
                {
                    cheatType.add(0,1);
                }
                //Can't allow for one held with wilds if no dup
                if (dup > 0 || wildNum > 0)
                {
                    cheatType.add(3,1);
                }
            }
            // With no held non-wild cards, bigCard minus smallCard is 1 - 13 = -12, so the
            // straight choice is allowed then too.
            if (values.Count < 2 || (wildNum > 0 && values.Count == 0) || bigCard - smallCard <= 4)
            {
                cheatType.add(1, 1);
            }
            if (isFlush)
            {
                cheatType.add(2,1);
            }

            RandomSet cheatRoller = new RandomSet();
            // Starting at 10 forces at least one pass. A new type is rolled whenever the candidate
            // pool holds fewer cards than the chosen type needs.
            int cardsToAdd = 10;
            while (cardsToAdd > cheatRoller.count())
            {
                cheatRoller.clear();
                switch(cheatType.roll())
                {
                    // For a known face, every free card of that face becomes a candidate. Two are
                    // needed when one non-wild card and no wild are held, and one otherwise.
                    case 0://FiveDup
                        if (dup > 0)
                        {
                            for (int i = 0; i < 4; i++)
                            {
                                if (deck.checkCardExist(dup - 1 + (i * 13)))
                                {
                                    cheatRoller.add(dup - 1 + (i * 13), 1);
                                }
                            }
                            cardsToAdd = values.Count < 2 && wildNum == 0 ? 2 : 1;
                        }
                        else
                        {
                            // With no dup, the face is random when wild cards are held, and
                            // otherwise one of the held faces; two cards are needed either way.
                            if (wildNum > 0)
                            {
                                int wildVal = RandomSet.singleInRange(0, 12);
                                for (int i = 0; i < 4; i++)
                                {
                                    if (deck.checkCardExist(wildVal + (i*13)))
                                    {
                                        cheatRoller.add(wildVal + (i*13), 1);
                                    }
                                }
                            }
                            else
                            {
                                int useValPos = RandomSet.singleInRange(0, values.Count-1);
                                for (int i = 0; i < 4; i++)
                                {
                                    if (deck.checkCardExist(values[useValPos] - 1 + (i*13)))
                                    {
                                        cheatRoller.add(values[useValPos] - 1 + (i*13), 1);
                                    }
                                }
                            }
                            cardsToAdd = 2;
                        }
                        break;
                    case 1: //Straight
                        // With only wild cards held, the run starts at a random face from 1 to 10.
                        // Example: holding 5 and 7 gives candidates for faces 6, 8 and 9, each in
                        // one random suit if that card is free, and 5 - wildNum cards are needed.
                        if (wildNum > 0 && values.Count == 0)
                        {
                            smallCard = RandomSet.singleInRange(1, 10);
                        }
                        for (int i = 1; i < 5; i++)
                        {
                            if (!values.Contains(smallCard + i))
                            {
                                int randSuit = RandomSet.singleInRange(0, 3);
                                if (deck.checkCardExist(smallCard - 1 + i + (randSuit * 13)))
                                {
                                    cheatRoller.add(smallCard - 1 + i + (randSuit * 13), 1);
                                } 
                            }
                        }

                        cardsToAdd = 5 - wildNum;
                        break;
                    case 2: //Flush
                        // Candidates are the free numbers in the suit row of the last held
                        // non-wild card, skipping any i found in values.
                        for (int i = 0; i < 13; i++)
                        {
                            if (!values.Contains(i))
                            {
                                if (deck.checkCardExist(((int)lastSuit * 13) + (i)))
                                {
                                    cheatRoller.add(((int)lastSuit * 13) + (i), 1);
                                }
                            }
                        }
                        cardsToAdd = 5 - wildNum;
                        break;
                    case 3://Three
                        // With one held face, one more card of it is offered, plus up to three
                        // cards of a random face in rows 0 to 2, fewer when wilds are held. With
                        // only wild cards held, two cards of one random face are offered as well.
                        if (values.Count < 3 || (wildNum > 0 && values.Count == 0))
                        {
                            cardsToAdd = 3;
                            if (values.Count == 1)
                            {
                                int randSuit = RandomSet.singleInRange(0, 3);
                                if (deck.checkCardExist(values[0] - 1 + (randSuit * 13)))
                                {
                                    cheatRoller.add(values[0] - 1 + (randSuit * 13), 1);
                                } 

                                cardsToAdd = 4 - wildNum; 
                            }
                            else if (wildNum > 0 && values.Count == 0)
                            {
                                int randVal = RandomSet.singleInRange(0, 12);
                                for (int i = 0; i < 2; i++)
                                {
                                    if (deck.checkCardExist(randVal + (i * 13)))
                                    {
                                        cheatRoller.add((randVal + (i * 13)), 1);
                                    } 
                                }

                                cardsToAdd = 4;
                            }
                            int randVal2 = RandomSet.singleInRange(0, 12);
                            for (int i = 0; i < 3 - wildNum; i++)
                            {
                                if (deck.checkCardExist(randVal2 + (i * 13)))
                                {
                                    cheatRoller.add((randVal2 + (i * 13)), 1);
                                } 
                            }
                        }
                        else if (values.Count == 3)
                        {
                            // With three held faces, every free card of each face other than dup
                            // is a candidate, and two are needed.
                            for (int i = 0; i < values.Count; i++)
                            {
                                if ((dup > 0 && values[i] != dup) || dup < 0)
                                {
                                    for (int j = 0; j < 4; j++)
                                    {
                                        if (deck.checkCardExist(values[i] - 1 + (j*13)))
                                        {
                                            cheatRoller.add(values[i] - 1 + (j * 13),1);
                                        }
                                    }
                                }
                            }
                            cardsToAdd = 2;
                        }
                        break;
                }
            }
            // Iterates over a copy because replaceCard changes the list. Non-held cards are
            // replaced left to right, each with a random candidate, until cardsToAdd reaches zero.
            foreach (PokerCard c in _cards.ToArray())
            {
                if (!c.isHeld && cardsToAdd > 0)
                {
                    int index = _cards.IndexOf(c);
                    replaceCard(new PokerCard(cheatRoller.roll()), index);
                    cardsToAdd--;
                }
            }
        }
    }

    /// <summary>
    /// Fills non-held cards so the hand just misses a straight or a flush. It stops without change
    /// on a held pair or on fewer than two held non-wild cards. A span of 4 or less builds a
    /// five-face window with one inner face left out. Otherwise, if every held card shares a suit,
    /// it draws cards so that four faces match that suit and a fifth does not. Drawn wild cards and
    /// accepted cards collect in wilds, and non-held cards are replaced with random picks from that
    /// list.
    /// </summary>
    public override void setNearMiss(PokerDeck deck)
    {
        int bigCard = 1;
        int smallCard = 13;
        bool isBig = true;
        bool hasAce = false;
        bool isFlush = true;
        List<int> values = new List<int>();
        PokerCard.Suit lastSuit = PokerCard.Suit.Club;
        List<PokerCard> wilds = new List<PokerCard>();
        foreach (PokerCard c in _cards)
        {
            if (c.isHeld && !c.isWildCard)
            {
                // A held pair ends the method at once, leaving the hand as dealt.
                if (values.Contains(c.faceValue))
                {
                    return;
                }
                if (c.faceValue == 1)
                {
                    hasAce = true;
                }
                else
                {
                    if (c.faceValue < 10)
                    {
                        isBig = false;
                    }
                    if (bigCard < c.faceValue)
                    {
                        bigCard = c.faceValue;
                    }
                    if (smallCard > c.faceValue)
                    {
                        smallCard = c.faceValue;
                    }
                }
                if (values.Count > 0 && c.suit != lastSuit)
                {
                    isFlush = false;
                }

                lastSuit = c.suit;
                values.Add(c.faceValue);
            }
        }
        if (values.Count < 2)
        {
            return;
        }
        if (hasAce)
        {
            if (isBig)
            {
                bigCard = 14;
            }
            else
            {
                smallCard = 1;
            }
        }
        //Turning Straight if things are close enough
        if (bigCard - smallCard <= 4)
        {
            // Example: holding 6 and 8 gives a window from 3 to 11. Because that is wider than 5,
            // it slides by a random 0 to 3, say 1, to run from 4 to 9, whose inner faces are 5
            // through 8.
            int startVal = Mathf.Max(bigCard - 5, 1);
            int endVal = Mathf.Min(smallCard + 5, 14);
            if (endVal - startVal > 5)
            {
                startVal += RandomSet.singleInRange(0,(endVal-startVal)-5);
                endVal = startVal + 5;
            }
            
            // The picked inner face goes into values with no card behind it, so the draw loop
            // never accepts that face and the run stays one face short. If every inner face is
            // already held, the method returns.
            RandomSet nearMissCardPool = new RandomSet();
            nearMissCardPool.addIntRange (startVal + 1, endVal - 1);
            
            while (nearMissCardPool.remainingCount () > 0)
            {
                int nextCardVal = nearMissCardPool.roll ();
                if (!values.Contains (nextCardVal))
                {
                    values.Add (nextCardVal);
                    break;
                }
                else if (nearMissCardPool.remainingCount () == 0)
                {
                    return;
                }
            }

            // sameSuit records whether the held cards were suited; isFlush survives only when the
            // 0 to 100 roll is 80 or more.
            bool sameSuit = isFlush;
            if (isFlush && RandomSet.singleInRange(0,100) < 80)
            {
                isFlush = false;
            }
            // values holds the held faces plus the gap, so drawing continues until six faces are
            // listed; drawn wild cards are collected but do not count.
            while (values.Count < 6)
            {
                if (deck.cardsRemaining() == 0)
                {
                    return;
                }
                PokerCard urNextCardVal = deck.drawCard();
                
                if (urNextCardVal.isWildCard)
                {
                    wilds.Add(urNextCardVal);
                }
                else
                {
                    // While every accepted card still matches the suit, a card that would be the
                    // last face needed is refused if it shares that suit.
                    if (sameSuit && urNextCardVal.suit == lastSuit && values.Count == 5)
                    {
                        continue;
                    }
                    
                    // Once the suits are mixed but isFlush survived, further off-suit cards are
                    // refused.
                    if (isFlush && !sameSuit && urNextCardVal.suit != lastSuit)
                    {
                        continue;
                    }
                    
                    // An ace counts as 14 only when the window reaches 14, but values still stores
                    // its face value of 1.
                    int realValue = urNextCardVal.faceValue;
                    if (endVal == 14 && urNextCardVal.faceValue == 1) 
                    {
                        realValue = 14;
                    }

                    if (realValue >= startVal && realValue <= endVal && !values.Contains (urNextCardVal.faceValue))
                    {
                        values.Add (urNextCardVal.faceValue);
                        wilds.Add (urNextCardVal);
                        if (urNextCardVal.suit != lastSuit)
                        {
                            sameSuit = false;
                        }
                    }
                }
            }
        }
        else if (isFlush)
        {
            // The first four listed faces must be in the held suit and the fifth must not;
            // repeated faces are refused.
            while (values.Count < 5)
            {
                if (deck.cardsRemaining() == 0)
                {
                    return;
                }

                PokerCard urNextCardVal = deck.drawCard();
                if (urNextCardVal.isWildCard)
                {
                    wilds.Add(urNextCardVal);
                }
                else
                {
                    if (values.Contains(urNextCardVal.faceValue))
                    {
                        continue;
                    }
                    
                    if (values.Count == 4 && urNextCardVal.suit == lastSuit)
                    {
                        continue;
                    }
                    if (values.Count < 4 && urNextCardVal.suit != lastSuit)
                    {
                        continue;
                    }

                    values.Add(urNextCardVal.faceValue);
                    wilds.Add(urNextCardVal);
                }
            }
        }

        // Nothing was collected when the span was over 4 and the held suits were mixed.
        if (wilds.Count <= 0)
        {
            return;
        }

        // wildChooser holds the indices of wilds, and replacement stops once its count reaches
        // zero.
        RandomSet wildChooser = new RandomSet();
        wildChooser.addIntRange(0, wilds.Count-1);
        foreach (PokerCard c in _cards.ToArray())
        {
            if (wildChooser.count() <= 0)
            {
                return;
            }
            if (!c.isHeld)
            {
                int index = _cards.IndexOf(c);
                PokerCard randomCard = wilds[wildChooser.roll()];
                replaceCard(randomCard, index);
            }
        }
    }

    /// <summary>
    /// True when every non-wild card shares the suit of the first non-wild card; a hand of only
    /// wild cards passes because the second loop never runs.
    /// </summary>
    protected override bool testForFlush()
    {
        int firstNonWild = 0;
        
        for (; firstNonWild < _cards.Count; firstNonWild++)
        {
            if (!_cards[firstNonWild].isWildCard)
            {
                break;
            }
        }
        
        for (int i = firstNonWild + 1; i < _cards.Count; i++)
        {
            if (_cards[i].suit != _cards[firstNonWild].suit && !_cards[i].isWildCard)
            {
                return false;
            }
        }
        
        return true;
    }

    //Done with a recursive method for deuces wild.
    //NumInARow keeps track of qualification for a straight.
    protected override bool testForStraight(int lastVal = 0, int inARow = 0)
    {
        // Each call extends the run by one step: lastVal is the face reached and inARow the run
        // length. A non-wild card one higher, or a 10 after an ace, extends the run. Otherwise one
        // unused wild card stands in for lastVal + 1. Example: 5, 6, 7 and two wilds reach 7
        // through real cards, spend one wild as 8 and another as 9, and reach five.
        if (inARow >= 5)
        {
            if (CheckForWildCards ())
            {
                if (CheckRoyalBigCards ())
                {
                    isWildRoyalFlush = true;
                }
            }
            return true;
        }
        // lastVal 0 marks the first call; the lowest non-wild face becomes the start, with a run
        // of one.
        if (lastVal == 0)
        {
            inARow = 1;
            
            int firstNonWild = 0;
            int tempInt = 0;
            for (; firstNonWild < _cards.Count; firstNonWild++)
            {
                if (!_cards [firstNonWild].isWildCard)
                {
                    lastVal = _cards [firstNonWild].faceValue;
                    break;
                }
            }
            tempInt = firstNonWild + 1;
            for (; tempInt < _cards.Count; tempInt++)
            {
                if (_cards[tempInt].faceValue < lastVal && !_cards[tempInt].isWildCard)
                {
                    lastVal = _cards[tempInt].faceValue;
                }
            }
        }
        // The first matching card is followed and its result returned, with no second try through
        // a wild card.
        foreach (PokerCard c in _cards)
        {
            if (!c.isWildCard)
            {
                if (c.faceValue == lastVal + 1 || (lastVal == 1 && c.faceValue == 10))
                {
                    return testForStraight(c.faceValue, inARow + 1);
                }
            }
        }

        // Only the first unused wild card is tried at each step.
        foreach (PokerCard c in _cards)
        {
            if (c.isWildCard && !c.isWildUsed)
            {
                c.isWildUsed = true;
                bool goodTheory = testForStraight(lastVal + 1, inARow + 1);

                // When a run starting from an ace fails, it restarts with the ace high. The wild
                // marks are cleared, this wild is spent as a 10, and the search continues from 10
                // with a run of two, already flagged as a wild royal.
                if (!goodTheory && lastVal == 1)
                {
                    isWildRoyalFlush = true;
                    ResetWildCards ();
                    c.isWildUsed = true;
                    inARow = 1;
                    return testForStraight (10, inARow + 1);
                }
                else
                {
                    // A run that can reach four with the remaining wilds, and whose non-wild cards
                    // are all aces or at least 10, is accepted as a wild royal.
                    if (inARow + GetNumberOfRemainingWildCards () >= 4)
                    {
                        if (CheckRoyalBigCards ())
                        {
                            isWildRoyalFlush = true;
                            return true;
                        }
                    }
                    return goodTheory;
                }
            }
        }
        return false;
    }
    
    /// <summary>
    /// True when every non-wild card has the face of the first non-wild card; every card is then
    /// highlighted.
    /// </summary>
    private bool testForFive(bool setHighlights=true)
    {
        int startVal = 0;
        for (; startVal < _cards.Count; startVal++)
        {
            if (!_cards[startVal].isWildCard)
            {
                break;
            }
        }
        for (int i = startVal + 1; i < _cards.Count; i++)
        {
            if (_cards[i].faceValue != _cards[startVal].faceValue && !_cards[i].isWildCard)
            {
                return false;
            }
        }
        foreach (PokerCard c in _cards)
        {
            if (setHighlights)
            {
                c.winning = true;
            }
        }

        return true;
    }

    /// <summary>
    /// Each ordered pair of equal non-wild faces adds 100, so a pair adds 200, two pair 400, three
    /// of a kind 600, a full house 800 and four of a kind 1200. The wild card count then promotes
    /// the total, and the result divided by 100 indexes tuplePayouts.
    /// </summary>
    protected override int calculateMatches(bool setHighlights=true)
    {
        int pairType = 0;
        
        //Add 100 for every matching card combination, if there are wilds, just add them to the end value

        foreach (PokerCard card in _cards)
        {
            foreach (PokerCard card2 in _cards)
            {
                if (card != card2 && card.faceValue == card2.faceValue && !card.isWildCard && !card2.isWildCard)
                {
                    if (setHighlights)
                    {
                        card.winning = true;
                    }
                    pairType += 100;
                }
            }
        }

        // There is no case for four or five wild cards, so pairType passes through unchanged then.
        int wilds = GetNumberOfWildCards();
        switch(wilds)
        {
            // Three wild cards score 1200 whatever the other two cards are.
            case 3:
                pairType = 1200;
                HighlightBiggestValNonWildCard ();
                break;
            case 2:
                //2 is best here since if it's a pair, no real winner
                //Pair +2 -> 4 of a kind
                if (pairType >= 200)
                {
                    pairType = 1200;
                }
                else
                {
                    pairType = 600;
                    HighlightBiggestValNonWildCard ();
                }
                break;
            // One wild card adds a card to the best group: three of a kind becomes four, two pair
            // a full house, and a pair three of a kind.
            case 1:
                //Triple because of the 2x from Deuces Wild
                if (pairType >= 600)
                {
                    //Four of a Kind
                    pairType = 1200;
                }
                else if (pairType >= 400)
                {
                    //Full House
                    pairType = 800;
                }
                else if (pairType >= 200)
                {
                    //Three of a Kind
                    pairType = 600;
                }
                else
                {
                    //One is just not enough on it's own
                    pairType = 0;
                }
                break;
            case 0:
                //A single pair is not enough on its own, need to strip highlights if any were put through
                if (pairType < 202)
                {
                    // The threshold 202 sits between a lone pair at 200 and two pair at 400.
                    pairType = 0;
                    foreach (PokerCard c in _cards)
                    {
                        if (setHighlights)
                        {
                            c.winning = false;
                        }
                    }
                }
                break;
        }
        // Any total above a single pair also highlights the wild cards.
        if (pairType > 201)
        {
            HighlightWildCards();
        }
        return Mathf.FloorToInt(pairType/100);
    }

    /// <summary>
    /// With checkHeld true, only held wild cards are counted.
    /// </summary>
    private int GetNumberOfWildCards(bool checkHeld=false)
    {
        int returnVal= 0;
        foreach (PokerCard card in _cards)
        {
            if (card.isWildCard)
            {
                if (!checkHeld || (checkHeld && card.isHeld))
                {
                    returnVal++;
                }
            }
        }
        return returnVal;
    }
    
    /// <summary>
    /// Counts wild cards that testForStraight has not yet spent.
    /// </summary>
    private int GetNumberOfRemainingWildCards()
    {
        int returnVal= 0;
        foreach (PokerCard card in _cards)
        {
            if (card.isWildCard && !card.isWildUsed)
            {
                returnVal++;
            }
        }
        return returnVal;
    }

    private bool CheckForWildCards()
    {
        foreach (PokerCard card in _cards)
        {
            if (card.isWildCard)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Clears isWildUsed on every card, wild or not, so the next straight test starts with all
    /// wilds free.
    /// </summary>
    private void ResetWildCards()
    {
        foreach (PokerCard card in _cards)
        {
            card.isWildUsed = false;
        }
    }

    private void HighlightWildCards()
    {
        foreach (PokerCard card in _cards)
        {
            if (card.isWildCard)
            {
                card.winning = true;
            }
        }
    }

    /// <summary>
    /// Marks the highest non-wild card as winning, with an ace beating every other face; with no
    /// non-wild card it marks position 0.
    /// </summary>
    private void HighlightBiggestValNonWildCard()
    {
        int firstNonWild = 0;
        int biggestValue = 0;
        int positionOfBiggest = 0;
        for(; firstNonWild < _cards.Count; firstNonWild++)
        {
            if (!_cards[firstNonWild].isWildCard)
            {
                positionOfBiggest = firstNonWild;
                biggestValue = _cards[firstNonWild].faceValue;
                break;
            }
        }

        if (biggestValue == 1)
        {
            _cards[positionOfBiggest].winning = true;
            return;
        }

        for (int i = firstNonWild + 1; i < _cards.Count; i++)
        {
            if(!_cards[i].isWildCard && _cards[i].faceValue > biggestValue)
            {
                if(_cards[i].faceValue == 1)
                {
                    _cards[i].winning = true;
                    return;
                }
                
                positionOfBiggest = i;
                biggestValue = _cards[i].faceValue;
            }
        }

        _cards[positionOfBiggest].winning = true;
    }

    /// <summary>
    /// True when every non-wild card is an ace or at least 10.
    /// </summary>
    private bool CheckRoyalBigCards()
    {
        foreach (PokerCard c in _cards)
        {
            if (c.faceValue < 10 && c.faceValue != 1 && !c.isWildCard)
            {
                return false;
            }
        }
        return true;
    }
}
