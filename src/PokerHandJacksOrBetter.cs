/*
 * Scores a five-card Jacks or Better hand and also stages scripted hands. It deals a winning
 * opening hand and, once the player has marked holds, draws toward a better hand from what was
 * held. setNearMiss instead swaps the unheld cards so the final hand misses a straight or flush by
 * one card. Cards are addressed by index suit block * 13 + faceValue - 1, where faceValue 1 is the
 * ace and 11-13 are jack to king. The expected order is drawCheatedFTUXFirstHand, then holds set
 * on the cards' isHeld, then cheatedFTUXSecondHand or setNearMiss, then calculatePayoutIndex.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PokerHandJacksOrBetter : PokerHand {
	
	public PokerHandJacksOrBetter() {
	}
	
	/// <summary>
	/// Returns a payout index: 8 for a royal flush, 7 for a straight flush, 4 for a flush, 3 for a
	/// straight, otherwise tuplePayouts looked up with the calculateMatches code. With
	/// setHighlights false the cards' winning flags are left untouched, so a hand can be scored
	/// without changing its display.
	/// </summary>
	override public int calculatePayoutIndex(bool setHighlights = true) {
		// Clears every highlight first so only cards of the hand found end up marked.
		foreach(PokerCard C in _cards) {
			if (setHighlights) {
				C.winning = false;
			}
		}
		bool flush = testForFlush();
		bool straight = testForStraight(0,0);
		// A flush or straight uses all five cards, so all of them are highlighted.
		if (flush || straight) {
			foreach(PokerCard C in _cards) {
				if (setHighlights) {
					C.winning = true;
				}
			}
			if (flush && straight) {
				return (testForRoyal()? 8 : 7);
			} else if (flush) {
				return 4;
			} else {
				return 3;
			}
		}
		// For pair-type hands the match code (0, 2, 4, 6, 8 or 12) indexes tuplePayouts.
		return tuplePayouts[calculateMatches(setHighlights)];
	}
	
	/// <summary>
	/// Builds a winning opening hand from a roll in the 0-120 range: below 20 a flush, below 40 a
	/// straight, otherwise a pair-based hand. Each chosen card is checked against the deck before
	/// any card is added or used, so a false return leaves hand and deck untouched and the caller
	/// can simply retry. With replace true the cards overwrite hand slots 0-4 instead of being
	/// appended.
	/// </summary>
	override public bool drawCheatedFTUXFirstHand(PokerDeck deck, bool replace = false) {
		int rand = RandomSet.singleInRange(0,120);
		if (rand < 20) {		//flush
			// Each suit owns a block of 13 consecutive indices, so suit 2 covers 13-25 and all
			// five cards come from that block.
			int suit = RandomSet.singleInRange(1,4);
			RandomSet roll = new RandomSet();
			roll.addIntRange((suit-1)*13, (suit*13)-1);
			List<int> faces = new List<int>();
			for (int x = 0; x < 5; ++x) {
				int faceValue = roll.roll(false);
				if (deck.checkCardExist(faceValue)) {
					faces.Add(faceValue);
				} else {
					return false;
				}
			}
			while (faces.Count > 0) {
				if (!replace) {
					addCard(new PokerCard(faces[0]));
				} else {
					// 5 - faces.Count maps the first card to slot 0 and the last to slot 4.
					replaceCard(new PokerCard(faces[0]), 5-faces.Count);
				}
				deck.useCard(faces[0]);
				faces.RemoveAt(0);
			}
		}
		else if (rand < 40) {	//straight
			//get 5 consecutive face values
			int faceVal = RandomSet.singleInRange(0,8);
			// faceVal is the lowest rank index of the run, and the five consecutive indices from
			// it each get a random suit. For example, faceVal 3 yields ranks 4 through 8.
			RandomSet faceRoll = new RandomSet();
			faceRoll.addIntRange(faceVal, faceVal + 4);
			List<int> faces = new List<int>();
			for (int x = 0; x < 5; ++x) {
				// (suit roll - 1) * 13 is the offset of that suit's block.
				int randSuit = (RandomSet.singleInRange(1,4)-1)*13;
				int faceValue = faceRoll.roll(false) + randSuit;
				if (deck.checkCardExist(faceValue)) {
					faces.Add(faceValue);
				} else {
					return false;
				}
			}
			while (faces.Count > 0) {
				if (!replace) {
					addCard(new PokerCard(faces[0]));
				} else {
					replaceCard(new PokerCard(faces[0]), 5-faces.Count);
				}
				deck.useCard(faces[0]);
				faces.RemoveAt(0);
			}
		}
		else {					//3 of a kind, high pair, 2 pair or full house
			// Rolls 40-59 give three of a kind of any rank. Rolls of 60 and above start from a
			// pair of rank index 10-12, i.e. jack, queen or king.
			int matches = 3;
			int val = RandomSet.singleInRange(0,12);	//rand face value (0<= val < 13
			if (rand >= 60) {
				matches = 2;		//random face value J or higher
				val = RandomSet.singleInRange(10,12);
			}
			// tempSet holds every index not yet committed to this hand and supplies the filler
			// cards; cards collects the committed indices.
			RandomSet tempSet = new RandomSet();
			tempSet.addIntRange(0,51);
			RandomSet cards = new RandomSet();
			
			// setup initial matches (they always match)
			for (int x = 0; x < matches; ++x) {
				// Copy x of the rank takes suit block x, so a pair uses the first two suits and
				// trips the first three.
				if (!deck.checkCardExist((x*13) + val)) {
					return false;
				}
				tempSet.use((x*13) + val);
				cards.add((x*13)+val,1);
			}
			
			//add a second pair, or a second set of three for a full house
			if (rand >= 80) {
				// Rolls of 80-99 add a second pair and rolls of 100-120 a set of three, both from
				// rank indices 0-9, so they never share the jack-to-king pair's rank. For example,
				// rand 105 gives three low cards plus the high pair, a full house.
				val = RandomSet.singleInRange(0,9);
				matches = ((rand >= 100)? 3 : 2);
				for (int x = 0; x < matches; ++x) {
					if (!deck.checkCardExist((x*13) + val)) {
						return false;
					}
					tempSet.use((x*13) + val);
					cards.add((x*13)+val,1);
				}
				// matches now counts all committed cards, leaving one filler for two pair and none
				// for a full house.
				matches = ((rand >= 100 )? 5 : 4);
			}
			
			for (int x = 0; x < 5-matches; ++x) {
				int faceValue = tempSet.roll(false);
				if (deck.checkCardExist(faceValue)) {
					cards.add(faceValue,1);
				} else {
					return false;
				}
			}
			
			// Committed cards are dealt in random order. After each roll, 4 - remainingCount()
			// runs 0, 1, ... 4, giving the slot used in replace mode.
			while (cards.remainingCount() > 0) {
				int faceValue = cards.roll(false);
				if (!replace) {
					addCard(new PokerCard(faceValue));
				} else {
					replaceCard(new PokerCard(faceValue), 4-cards.remainingCount());
				}
				deck.useCard(faceValue);
			}
		}
		return true;
	}
	
	/// <summary>
	/// Analyses the held cards, then offers only the draw strategies that fit them. It picks one
	/// strategy, which fills the candidate pool randRoll and sets maxTimes, the number of unheld
	/// cards to replace, and then replaces that many unheld cards with random candidates. Holding
	/// all five leaves the hand alone.
	/// </summary>
	override public void cheatedFTUXSecondHand(PokerDeck deck) {
		int heldCount = numOfCardsHeld();
		if (heldCount >= 5) {
			return;
		}
		if (heldCount <= 0) {	//probably from a hand that was a dud (impossible)
			// With nothing held, a fresh scripted hand is retried until every card it picks is
			// still in the deck, and it overwrites all five slots.
			while (! drawCheatedFTUXFirstHand(deck, true)) {}	//next replaced card loop should find the right cards
		} else {
			// maxVal and minVal start inverted so the first non-ace held card sets both; aces are
			// kept out of them and handled below.
			int maxVal = 1;
			int minVal = 13;
			// tens is set when an ace is held; isAnAce stays true only while every other held card
			// is 10 or higher.
			bool isAnAce = true;
			bool tens = false;
			bool isFlush = true;
			int pairVal = -1;
			List<int> faceVals = new List<int>();
			PokerCard.Suit suit = PokerCard.Suit.Club;
			foreach (PokerCard C in _cards) {
				if (C.isHeld) {
					// A rank already seen among the held cards is recorded in pairVal.
					if (faceVals.Contains(C.faceValue)) {
						pairVal = C.faceValue;
					}
					if (C.faceValue == 1) {
						tens = true;
					} else {
						if (C.faceValue < 10) {
							isAnAce = false;
						}
						if (maxVal < C.faceValue) {
							maxVal = C.faceValue;
						}
						if (minVal > C.faceValue) {
							minVal = C.faceValue;
						}
					}
					// Each held card's suit is compared with the previous one, so any change
					// clears isFlush.
					if (faceVals.Count > 0 && C.suit != suit) {
						isFlush = false;
					}
					suit = C.suit;
					faceVals.Add(C.faceValue);
				}
			}
			bool tensFlag = false;
			// tensFlag enables the high-pair strategy when a jack, queen, king or ace is held.
			if (maxVal > 10 || tens == true) {
				tensFlag = true;
			}
			
			// With an ace held, it counts as 14 if all other held cards are 10 or above, else as
			// 1. For example, A,Q gives span 14 - 12 = 2, and A,3 gives 3 - 1 = 2.
			if (tens) {
				if (isAnAce) {
					maxVal = 14;
				} else {
					minVal = 1;
				}
			}
			
			RandomSet randomizeDrawMethod = new RandomSet();
			// A single held card is treated as the pair rank so the pair-based strategies can
			// build on it.
			if (faceVals.Count == 1) {
				pairVal = faceVals[0];
			}
			// Strategy codes, each with weight 1: 0 high pair, 1 pair draw, 2 three of a kind or
			// full house, 3 straight, 4 flush, 5 two pair toward four of a kind.
			if (tensFlag) {
				randomizeDrawMethod.add(0,1);
			}
			if (pairVal > 0) {
				randomizeDrawMethod.add(1,1);
				if (faceVals.Count < 4) {
					randomizeDrawMethod.add(5,1);
				}
			}
			if (faceVals.Count < 4) {
				randomizeDrawMethod.add(2,1);
			}
			// A straight is offered only when the held ranks fit a five-rank span. For example, 6
			// and 9 (span 3) qualify, but 6 and J (span 5) do not.
			if (faceVals.Count < 2 || maxVal - minVal <= 4) {
				randomizeDrawMethod.add(3,1);
			}
			if (isFlush) {
				randomizeDrawMethod.add(4,1);
			}
			
			// The loop keeps choosing strategies until the pool holds at least maxTimes
			// candidates; starting maxTimes at 10 with an empty pool forces at least one pass.
			RandomSet randRoll = new RandomSet();
			int maxTimes = 10;
			while (maxTimes > randRoll.count()) {
				randRoll.clear();
	            switch (randomizeDrawMethod.roll(false)) {
		            case 0:		//High pair draw - match a held face card or ace
		                // Pools every remaining copy of each held jack, queen, king or ace so that
		                // one replacement can pair it.
		                for (int x = 0; x < faceVals.Count; ++x) {
		                    if (faceVals[x] > 10 || faceVals[x] == 1) {
		                        for (int y = 0; y < 4; ++y) {
		                            if ( deck.checkCardExist(faceVals[x]-1 + (13*y)) ) {
		                                randRoll.add(faceVals[x]-1 + (13*y), 1);
		                            }
		                        }
		                    }
		                }
		                maxTimes = 1;
		                break;
		            case 1:		//Pair Draw - to help make 2 pair, 3 of a kind, or full house
		                //if 1 pair, add 3 random face values other than the pair face value
		                //if 2+ diff face values, need a pair to make a better hand, so make one
		                if (faceVals.Count < 3) {
		                    maxTimes = 2;	//since this could be 2 pair (already held one pair) ... no need for randomness... much
		                    if (faceVals.Count < 2) {	//need a pair too (though they hand might be a wild dud)
		                        // One random copy of the single held rank is pooled, raising the
		                        // replacement count to 3.
		                        int randCardNum = RandomSet.singleInRange(0,3);
		                        if (deck.checkCardExist(faceVals[0]-1 + (13*randCardNum)) ) {
		                            randRoll.add(faceVals[0]-1 + (13*randCardNum), 1);
		                        }
		                        maxTimes = 3;
		                    }
		                    // Two cards of one random rank index, from suit blocks 0 and 1, are
		                    // pooled as candidates for a second pair.
		                    int randFaceVal = RandomSet.singleInRange(0, 12);
		                    for (int x = 0; x < 2; ++x) {
		                        if ( deck.checkCardExist(randFaceVal + (13*x))) {
		                            randRoll.add(randFaceVal + (13*x), 1);
		                        }
		                    }
		                }
		                //if 3 diff face values, find one match for a pair and add two more random face vals, else...dud! ;(
		                //if 4 diff face values, find the single non-match face value, add all card types of that face val
		                else if (faceVals.Count < 5) {
		                    // Pools every copy of each held rank other than pairVal so that the
		                    // one replacement pairs it. For example, held 5,5,9 pools the
		                    // remaining nines.
		                    for (int x = 0; x < faceVals.Count; ++x) {
		                        if (faceVals[x] != pairVal) {
		                            for (int y = 0; y < 4; ++y) {
		                                if ( deck.checkCardExist(faceVals[x]-1 + (13*y)) ) {
		                                    randRoll.add(faceVals[x]-1 + (13*y),1);
		                                }
		                            }
		                        }
		                    }
		                    maxTimes = 1;
		                }
		                break;
		            case 2:	    //3 of a Kind|Full House Draw - to help make 3 of a kind, or full house
		                // With a pair rank, pools its remaining copies and replaces two cards when
		                // one card is held, else one.
		                if (pairVal > 0) {
		                    for (int x = 0; x < 4; ++x) {
		                        if ( deck.checkCardExist(pairVal-1 + (13*x)) ) {
		                            randRoll.add(pairVal-1 + (13*x), 1);
		                        }
		                    }
		                    maxTimes = ((faceVals.Count < 2)? 2 : 1);
		                } else {
		                    // Without a pair, a random held card's rank is pooled and two cards
		                    // are replaced toward three of a kind.
		                    int randCard = RandomSet.singleInRange(0,faceVals.Count-1);
		                    for (int x = 0; x < 4; ++x) {
		                        if ( deck.checkCardExist(faceVals[randCard]-1 + (13*x)) ) {
		                            randRoll.add(faceVals[randCard]-1 + (13*x), 1);
		                        }
		                    }
		                    maxTimes = 2;
		                }
		                break;
		            case 3: 	//Straight Draw - consecutive straight face sample
		                // Pools one random-suit card for each of the four ranks above minVal that
		                // is not held; index minVal - 1 + x is rank minVal + x. For example,
		                // minVal 5 with 5 and 7 held pools ranks 6, 8 and 9.
		                for (int x = 1; x < 5; ++x) {
		                    if (! faceVals.Contains(minVal+x)) {
		                        int randSuit = RandomSet.singleInRange(0,3);
		                        if ( deck.checkCardExist((minVal-1+x) + (13*randSuit)) ) {
		                            randRoll.add((minVal-1+x) + (13*randSuit), 1);
		                        }
		                    }
		                }
		                maxTimes = 5;
		                break;
		            case 4:		//flush draw
		                // Pools cards from the block of the last held card's suit, (int)suit * 13
		                // onward.
		                for (int x = 0; x < 13; ++x) {
		                    if (! faceVals.Contains(x) && deck.checkCardExist((int)suit*13 + x)) {
		                        randRoll.add(((int)suit*13 + x), 1);
		                    }
		                }
		                maxTimes = 5;
		                break;
		            case 5:		//2 pair - for 4-ofA-Kind
		                // Same shape as the pair draw, but with three copies of the random rank
		                // (suit blocks 0-2) and one more replacement.
		                if (faceVals.Count < 3) {
		                    maxTimes = 3;	//since this could be 2 pair (already held one pair) ... no need for randomness... much
		                    if (faceVals.Count < 2) {	//need a pair too (though they hand might be a wild dud)
		                        int randCardNum = RandomSet.singleInRange(0,3);
		                        if (deck.checkCardExist(faceVals[0]-1 + (13*randCardNum)) ) {
		                            randRoll.add(faceVals[0]-1 + (13*randCardNum), 1);
		                        }
		                        maxTimes = 4;
		                    }
		                    int randFaceVal = RandomSet.singleInRange(0, 12);
		                    for (int x = 0; x < 3; ++x) {
		                        if ( deck.checkCardExist(randFaceVal + (13*x))) {
		                            randRoll.add(randFaceVal + (13*x), 1);
		                        }
		                    }
		                }
		                else if (faceVals.Count == 3) {
		                    // With three held ranks, pools all copies of the ranks other than
		                    // pairVal and replaces two cards.
		                    for (int x = 0; x < faceVals.Count; ++x) {
		                        if (faceVals[x] != pairVal) {
		                            for (int y = 0; y < 4; ++y) {
		                                if ( deck.checkCardExist(faceVals[x]-1 + (13*y)) ) {
		                                    randRoll.add(faceVals[x]-1 + (13*y),1);
		                                }
		                            }
		                        }
		                    }
		                    maxTimes = 2;
		                }
		                break;
		            default:
		                break;
	            }
			}
			
			// Iterates over a copy because replaceCard changes _cards. Unheld cards are replaced
			// in hand order, each with a card rolled from the pool, until maxTimes reaches zero.
			foreach (PokerCard C in _cards.ToArray()) {
				if ( ! C.isHeld && maxTimes > 0) {
					int index = _cards.IndexOf(C);
					replaceCard(new PokerCard(randRoll.roll(false)), index);
					maxTimes--;
				}
			}
		}
	}
	
	/// <summary>
	/// Reworks the unheld cards so the final hand falls one card short of a straight or a flush.
	/// For a held span of at most four, it reserves one missing rank and draws until the other
	/// ranks of a five-step window are filled. Otherwise, if the held cards share a suit, it draws
	/// to four of that suit plus one off-suit card. When a branch completes, newCards holds one
	/// card per unheld slot.
	/// </summary>
	override public void setNearMiss(PokerDeck deck) {
		Debug.LogWarning("       setting up a near miss");
		int maxVal = 1;
		int minVal = 13;
		bool isAnAce = true;
		bool tens = false;
		bool isFlush = true;
		List<int> faceVals = new List<int>();
		PokerCard.Suit suit = PokerCard.Suit.Club;
		List<PokerCard> newCards = new List<PokerCard>();
		
        foreach (PokerCard C in _cards) {
            if (C.isHeld) {
                // Any held pair leaves the hand unchanged.
                if (faceVals.Contains(C.faceValue)) {
                    return;
                }
                if (C.faceValue == 1) {
                    tens = true;
                } else {
                    if (C.faceValue < 10) {
                        isAnAce = false;
                    }
                    if (maxVal < C.faceValue) {
                        maxVal = C.faceValue;
                    }
                    if (minVal > C.faceValue) {
                        minVal = C.faceValue;
                    }
                }
                if (faceVals.Count > 0 && C.suit != suit) {
                    isFlush = false;
                }
                suit = C.suit;
                faceVals.Add(C.faceValue);
            }
        }

        // Fewer than two held cards also leave it unchanged.
        if (faceVals.Count < 2) {
            return;
        }

		if (tens) {
			if (isAnAce) {
			    maxVal = 14;
			} else {
				minVal = 1;
			}
		}
		
		if (maxVal - minVal <= 4) {				//straight or flush
			// The window from lowerLimit to upperLimit holds the ranks that could share a straight
			// with the held cards; if it spans more than five steps, it is cut to a random
			// five-step slice. For example, held 5,6,7 gives limits 2 and 10, excess 3, and a
			// shift of 1 gives 3 to 8.
			int lowerLimit = Math.Max(maxVal - 5, 1);
			int upperLimit = Math.Min(minVal + 5, 14);
			
			if (upperLimit - lowerLimit > 5) {
				int excess = upperLimit - lowerLimit - 5;
				lowerLimit += RandomSet.singleInRange(0,excess);
				upperLimit = lowerLimit + 5;
			}
			RandomSet temp = new RandomSet();
			// One rank strictly inside the window that is not held is added to faceVals with no
			// card, so the draw never fills it and it becomes the gap. In the example, 4 is
			// reserved. If every inner rank is held, nothing changes.
			temp.addIntRange(lowerLimit+1,upperLimit-1);
			while (temp.remainingCount() > 0) {
				int addFaceValue = temp.roll(false);
				if (!faceVals.Contains(addFaceValue)) {
					faceVals.Add(addFaceValue);
					break;
				} else if (temp.remainingCount() == 0) {
					return;
				}
			}
			// checkingFlush records that the held cards share a suit. A roll below 80 out of 0-100
			// clears isFlush, so it survives in about a fifth of such hands.
			bool checkingFlush = isFlush;
			if (isFlush) {
				if (RandomSet.singleInRange(0,100) < 80) {	//keep flush possible...80% of time
					isFlush = false;
				}
			}
			
			// Draws until faceVals holds the held ranks, the gap and the new cards, six in all. In
			// the example, a 3 and an 8 are accepted, giving 3,5,6,7,8. An empty deck abandons the
			// change.
			while(faceVals.Count < 6) {
				if (deck.cardsRemaining() == 0) {
					return;
				}
				PokerCard drawnCard = deck.drawCard();
				// While every accepted card still matches the held suit, a same-suit card for the
				// last slot is passed over.
				if (checkingFlush && drawnCard.suit == suit && faceVals.Count == 5) {
					;
				} else if (isFlush && !checkingFlush && drawnCard.suit != suit) {
					continue;
				} else {
					int realFaceValue = drawnCard.faceValue;
					// When the window reaches 14, an ace is measured as 14 for the range test,
					// while faceVals keeps its face value 1.
					if (upperLimit == 14 && drawnCard.faceValue == 1) {
						realFaceValue = 14;
					}
					if (realFaceValue >= lowerLimit && realFaceValue <= upperLimit &&
						! faceVals.Contains(drawnCard.faceValue)) {
						faceVals.Add(drawnCard.faceValue);
						newCards.Add(drawnCard);
						if (drawnCard.suit != suit) {
							checkingFlush = false;
						}
					}
				}
			}
		}
		
		else if (isFlush) {
			// Same-suit cards of new ranks are taken until four ranks are present, then one card
			// of another suit. For example, two held hearts take two more hearts and one
			// non-heart.
			while (faceVals.Count < 5) {
				if (deck.cardsRemaining() == 0) {
					return;
				}
				PokerCard drawnCard = deck.drawCard();
				if (faceVals.Contains(drawnCard.faceValue)) {
					continue;
				} else if (faceVals.Count == 4 && drawnCard.suit == suit) {
					continue;
				} else if (faceVals.Count < 4 && drawnCard.suit != suit) {
					continue;
				} else {
					faceVals.Add(drawnCard.faceValue);
					newCards.Add(drawnCard);
				}
			}
		}
		
		//Run through the cards to be replaced and place a different card (if we have it)
		if (newCards.Count > 0) {
	        // set holds indices into newCards; each unheld card, in hand order, receives a
	        // randomly chosen new card.
	        RandomSet set = new RandomSet();
	        set.addIntRange(0, newCards.Count - 1);
	        foreach (PokerCard C in _cards.ToArray()) {
	            if (set.count() > 0) {
		            if (!C.isHeld) {
						int index = _cards.IndexOf(C);
						PokerCard newCard = newCards[set.roll(false)];
						replaceCard(newCard, index);
		            }
	            } else {
	            	break;
	            }
			}
		}
		
	}
	
	/******************************/
	/*   Private/Protected Methods
	/******************************/
	override protected bool testForFlush() {
		// Every card must share the first card's suit.
		foreach (PokerCard C in _cards) {
			if (C.suit != _cards[0].suit) {
				return false;
			} 
		}
		return true;
	}
		
	//Recursively checks if hand is a straight
	//naive and not completely correct...but still robust enough for video poker
	override protected bool testForStraight(int lastVal = 0, int inARow = 0) {
		// lastVal is the rank reached and inARow the run length; five in a row is a straight.
		if (inARow >= 5) {
			return true;
		}
		// The first call starts the run at the lowest face value and overrides the inARow argument
		// with 1.
		if (lastVal == 0) {
			inARow = 1;
			lastVal = _cards[0].faceValue;
			foreach (PokerCard C in _cards) {
				if (C.faceValue < lastVal) {
					lastVal = C.faceValue;
				}
			}
		}
		// Extends the run with a card one rank higher, or from the ace straight to 10, following
		// the first matching card in hand order. A,10,J,Q,K runs 1,10,11,12,13, and A,2,3,4,5 runs
		// 1 to 5.
		foreach (PokerCard C in _cards) {
			if (C.faceValue == lastVal+1 || 
				(lastVal == 1 && C.faceValue == 10)) {
				return testForStraight(C.faceValue, inARow+1);
				}
		}
		return false;
	}
	
	/// <summary>
	/// Each ordered pair of distinct cards with equal rank adds 100, plus 1 for an ace or jack to
	/// king. A pair therefore scores 200, two pair 400, three of a kind 600, a full house 800 and
	/// four of a kind 1200. A lone pair of jacks or better scores 202. Anything under 202, meaning
	/// a single low pair or nothing, is reset to 0 with its highlights cleared.
	/// </summary>
	override protected int calculateMatches(bool setHighlights = true) {
		int payoutHelper = 0;	//assume no matches
		foreach (PokerCard A in _cards) {
			foreach (PokerCard B in _cards) {
				if (A != B && A.faceValue == B.faceValue) {
					if (setHighlights) {
						A.winning = true;
					}
					payoutHelper += 100;		//so that later we can view hundreds place...to count pairs
					if (A.faceValue == 1 || A.faceValue > 10) {
						payoutHelper++;			//this will be for getting a high pair
					}					
				}
			}
		}
		if ( payoutHelper < 202) {	//no high pair so set zero matches (probably for gui purposes)
			payoutHelper = 0;
			foreach (PokerCard C in _cards) {
				if (setHighlights) {
					C.winning = false;
				}
			}
		} 
		// payoutHelper / 100 is integer division, so 202 becomes 2 and 1200 becomes 12.
		return Mathf.FloorToInt(payoutHelper / 100);
	}
	
}
