/*
 * Deals three-card hands from a fixed 52-card deck and ranks them. Shuffle draws three distinct
 * deck indices per player, and ShuffleJoker draws two and builds the third card with JokerChange.
 * GetWinner classifies one hand into a WinType from 1 (three equal numbers) to 6 (high card) and
 * records its highest, middle and summed card numbers. GetWinnerFinal runs GetWinner over every
 * player, keeps the best nonempty WinType and breaks ties with those numbers. The static Deck is
 * shared state read by both dealing methods, and CardWrapper and UserCards are serializable
 * holders for dealt hands.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace AssemblyCSharp
{
	/// <summary>
	/// Deck holds one card per suit and number, with numbers 2 to 14, where 14 is the ace that the
	/// A-2-3 checks test for. Within each suit the order runs 2 to 10, then 14, 13, 12, 11, so an
	/// index in Deck does not map directly to a card number. The dealing methods track cards by
	/// their index in Deck.
	/// </summary>
	public class CardGenerator
	{
		//Clubs  Spades  Hearts  Diamonds 
		//0 		1      2        3
		public static Card[] Deck = { new Card(0, 2), new Card(0, 3), new Card(0, 4), new Card(0, 5), new Card(0, 6), new Card(0, 7), new Card(0, 8), new Card(0, 9), new Card(0, 10), new Card(0, 14), new Card(0, 13), new Card(0, 12), new Card(0, 11),
		new Card(1, 2), new Card(1, 3),  new Card(1, 4), new Card(1, 5), new Card(1, 6), new Card(1, 7), new Card(1, 8), new Card(1, 9), new Card(1, 10), new Card(1, 14), new Card(1, 13), new Card(1, 12), new Card(1, 11),
		new Card(2, 2), new Card(2, 3), new Card(2, 4), new Card(2, 5), new Card(2, 6), new Card(2, 7), new Card(2, 8), new Card(2, 9), new Card(2, 10), new Card(2, 14), new Card(2, 13), new Card(2, 12), new Card(2, 11),
		new Card(3, 2), new Card(3, 3), new Card(3, 4), new Card(3, 5), new Card(3, 6), new Card(3, 7), new Card(3, 8), new Card(3, 9), new Card(3, 10), new Card(3, 14), new Card(3, 13), new Card(3, 12), new Card(3, 11) };

		/// <summary>
		/// Returns PlayersCount hands of three cards. One HashSet of used deck indices spans all
		/// players, so no card is dealt twice in a round. A draw that hits a used index is thrown
		/// away and j does not advance. Seventeen players use 51 of the 52 cards; with more players
		/// no free index remains and the inner loop keeps drawing. A PlayersCount of zero returns
		/// an empty array.
		/// </summary>
		public static Card[][] Shuffle(int PlayersCount)
		{
			//Just Shuffle TC player Cards
			Card[][] ShuffleCards = new Card[PlayersCount][];
			HashSet<int> hash = new HashSet<int>();
			for (int i = 0; i < PlayersCount; i++)
			{
				Card[] Cards = new Card[3];
				for (int j = 0; j < 3;)
				{
					// Random.Range with int bounds excludes the upper bound, so this gives indices
					// 0 to 51.
					int randomIndex = UnityEngine.Random.Range(0, Deck.Length);
					if (!hash.Contains(randomIndex))
					{
						Cards[j] = Deck[randomIndex];
						hash.Add(randomIndex);
						j++;
					}
				}
				ShuffleCards[i] = Cards;
			}
			return ShuffleCards;
		}


		/// <summary>
		/// Deals two distinct random cards per player and fills the third slot with the card
		/// JokerChange builds from them.
		/// </summary>
		public static Card[][] ShuffleJoker(int PlayersCount){
			//Just Jorker Shuffle on TC player Cards
            Card[][] ShuffleCards = new Card[PlayersCount][];
            // As in Shuffle, this set is shared across players, and each finished player accounts
            // for three indices: two drawn ones and the index of the built card.
            HashSet<int> hash = new HashSet<int>();
            for (int i = 0; i < PlayersCount; i++)
            {
                Card[] Cards = new Card[3];
                // Only two random cards are drawn here; slot 2 is filled from JokerChange below.
                for (int j = 0; j < 2;)
                {
                    int randomIndex = UnityEngine.Random.Range(0, Deck.Length);
                    if (!hash.Contains(randomIndex))
                    {
                        Cards[j] = Deck[randomIndex];
                        hash.Add(randomIndex);
                        j++;
                    }
                }
                // JokerChange assigns a number from 2 to 14 and a suit from 0 to 3 on every path,
                // so the FindIndex below finds the matching Deck entry.
                Card joker = JokerChange(Cards);
                // The wild card is matched back to its deck index and marked dealt, so later
                // players cannot draw the same card. If it was dealt already, the two cards go
                // back and this player draws again.
                int jokerIndex = Array.FindIndex(Deck, d => d.cardNumber == joker.cardNumber && d.cardType == joker.cardType);
                if (hash.Contains(jokerIndex))
                {
                    hash.Remove(Array.IndexOf(Deck, Cards[0]));
                    hash.Remove(Array.IndexOf(Deck, Cards[1]));
                    // The i-- cancels the loop's i++, so the same player slot is dealt again with
                    // fresh random cards. Only the two drawn indices are freed; the clashing built
                    // card stays marked as dealt.
                    i--;
                    continue;
                }
                Cards[2] = joker;
                hash.Add(jokerIndex);
                ShuffleCards[i] = Cards;
            }
            return ShuffleCards;

		}
		/// <summary>
		/// Classifies one three-card hand and expects at least three cards in PlayerCards. Every
		/// path sets TotalIndex to the sum of the three numbers, sets HighCardNumber and
		/// MidCardNumber, and sets a WinType where a lower number is stronger. Position is copied
		/// through so that GetWinnerFinal can report which seat won.
		/// </summary>
		public static CardWinner GetWinner(Card[] PlayerCards,int Position){
			/* 1 Trio One Hands 3 Cards Same Card 
			 2 Winner Straight Flush 3 Cards Same Same Type All Consecutive 
			 3 Pair Straight Set 3 Cards Consecutive Sign but Diff kind Of type  Diff signs 
			 4 Pair Flush 3 Cards same Type but Not Consecutive At 
			 5 Pair
			 6 High Card	
			 */ 
			CardWinner cardWinner = new CardWinner();
			cardWinner.Position = Position;
            //Check For Trio One Hands 3 Value is Same
            List<int> CardNo = new List<int>();
            // Numbers are collected so the A-2-3 tests can check for 14, 2 and 3 regardless of
            // card order.
            for (int j = 0; j < PlayerCards.Length; j++)
            {
                CardNo.Add(PlayerCards[j].cardNumber);
            }
			//Trio One Hands - Special Case
			if (PlayerCards[0].cardNumber == PlayerCards[1].cardNumber && PlayerCards[1].cardNumber == PlayerCards[2].cardNumber )
            {
				int Totals = PlayerCards[0].cardNumber + PlayerCards[1].cardNumber + PlayerCards[2].cardNumber;
				cardWinner.TotalIndex = Totals;
				cardWinner.WinType = 1;
				int MaxCountCard = Math.Max(PlayerCards[0].cardNumber, Math.Max(PlayerCards[1].cardNumber, PlayerCards[2].cardNumber));
            	cardWinner.HighCardNumber = MaxCountCard;
            	cardWinner.MidCardNumber = FindMiddleNo(PlayerCards);
                return cardWinner;
            } else if(PlayerCards[0].cardType == PlayerCards[1].cardType && PlayerCards[1].cardType == PlayerCards[2].cardType){
				//Type All Same  Flush
				//Check - (A 2 3) 
				if (CardNo.Contains(14) && CardNo.Contains(2) && CardNo.Contains(3))
                {
					int Totals = PlayerCards[0].cardNumber + PlayerCards[1].cardNumber + PlayerCards[2].cardNumber;
					cardWinner.TotalIndex = Totals;
					cardWinner.WinType = 2;
					int MaxCountCard = Math.Max(PlayerCards[0].cardNumber, Math.Max(PlayerCards[1].cardNumber, PlayerCards[2].cardNumber));
                	cardWinner.HighCardNumber = MaxCountCard;
                	cardWinner.MidCardNumber = FindMiddleNo(PlayerCards);
                    return cardWinner;
                }// Pure Sequence A 2 3
                else if ((Math.Abs(PlayerCards[0].cardNumber - PlayerCards[1].cardNumber) == 1 && Math.Abs(PlayerCards[1].cardNumber - PlayerCards[2].cardNumber) == 2 && Math.Abs(PlayerCards[0].cardNumber - PlayerCards[2].cardNumber) == 1) ||
                                                                                                  (Math.Abs(PlayerCards[0].cardNumber - PlayerCards[1].cardNumber) == 2 && Math.Abs(PlayerCards[1].cardNumber - PlayerCards[2].cardNumber) == 1 && Math.Abs(PlayerCards[0].cardNumber - PlayerCards[2].cardNumber) == 1) || 
			                                                                                     (Math.Abs(PlayerCards[0].cardNumber - PlayerCards[1].cardNumber) == 1 && Math.Abs(PlayerCards[1].cardNumber - PlayerCards[2].cardNumber) == 1 && Math.Abs(PlayerCards[0].cardNumber - PlayerCards[2].cardNumber) == 2))
                { //General Straight Flush
					int Totals = PlayerCards[0].cardNumber + PlayerCards[1].cardNumber + PlayerCards[2].cardNumber;
					cardWinner.TotalIndex = Totals;
					cardWinner.WinType = 2;
					int MaxCountCard = Math.Max(PlayerCards[0].cardNumber, Math.Max(PlayerCards[1].cardNumber, PlayerCards[2].cardNumber));
                	cardWinner.HighCardNumber = MaxCountCard;
                	cardWinner.MidCardNumber = FindMiddleNo(PlayerCards);
                    return cardWinner;
                } else {
					// Same suit without a run gives WinType 4. Along with WinType 6, it is one of
					// the two categories that GetWinnerFinal tie-breaks by the middle card.
					int Totals = PlayerCards[0].cardNumber + PlayerCards[1].cardNumber + PlayerCards[2].cardNumber;
					cardWinner.TotalIndex = Totals;
					cardWinner.WinType = 4;
					int MaxCountCard = Math.Max(PlayerCards[0].cardNumber, Math.Max(PlayerCards[1].cardNumber, PlayerCards[2].cardNumber));
                	cardWinner.HighCardNumber = MaxCountCard;
                	cardWinner.MidCardNumber = FindMiddleNo(PlayerCards);
                    return cardWinner;
                }
			}else {
				// From here the suits are mixed. A-2-3 across suits gives WinType 3, which ranks
				// below a same-suit run.
				if (CardNo.Contains (14) && CardNo.Contains (2) && CardNo.Contains (3)) {
					int Totals = PlayerCards[0].cardNumber + PlayerCards[1].cardNumber + PlayerCards[2].cardNumber;
					cardWinner.TotalIndex = Totals;
					cardWinner.WinType = 3;
					int MaxCountCard = Math.Max(PlayerCards[0].cardNumber, Math.Max(PlayerCards[1].cardNumber, PlayerCards[2].cardNumber));
                	cardWinner.HighCardNumber = MaxCountCard;
                	cardWinner.MidCardNumber = FindMiddleNo(PlayerCards);
                    return cardWinner;
				}// Pure Sequence A 2 3
				else if ((Math.Abs(PlayerCards[0].cardNumber - PlayerCards[1].cardNumber) == 1 && Math.Abs(PlayerCards[1].cardNumber - PlayerCards[2].cardNumber) == 2 && Math.Abs(PlayerCards[0].cardNumber - PlayerCards[2].cardNumber) == 1) ||
				                                                                                  (Math.Abs(PlayerCards[0].cardNumber - PlayerCards[1].cardNumber) == 2 && Math.Abs(PlayerCards[1].cardNumber - PlayerCards[2].cardNumber) == 1 && Math.Abs(PlayerCards[0].cardNumber - PlayerCards[2].cardNumber) == 1) || 
				                                                                                  (Math.Abs(PlayerCards[0].cardNumber - PlayerCards[1].cardNumber) == 1 && Math.Abs(PlayerCards[1].cardNumber - PlayerCards[2].cardNumber) == 1 && Math.Abs(PlayerCards[0].cardNumber - PlayerCards[2].cardNumber) == 2)) {
					//Pure Sequence
                    if(PlayerCards[0].cardType == PlayerCards[1].cardType && PlayerCards[1].cardType == PlayerCards[2].cardType){
						//General Straight Flush - Star General Flush
						int Totals = PlayerCards[0].cardNumber + PlayerCards[1].cardNumber + PlayerCards[2].cardNumber;
						cardWinner.TotalIndex = Totals;
						cardWinner.WinType = 2;
						int MaxCountCard = Math.Max(PlayerCards[0].cardNumber, Math.Max(PlayerCards[1].cardNumber, PlayerCards[2].cardNumber));
                    	cardWinner.HighCardNumber = MaxCountCard;
                    	cardWinner.MidCardNumber = FindMiddleNo(PlayerCards);
                    	return cardWinner;
					}
                    // A run whose suits are not all equal gives WinType 3, scored the same way as
                    // the same-suit run.
                    int TotalsFinal = PlayerCards[0].cardNumber + PlayerCards[1].cardNumber + PlayerCards[2].cardNumber;
					cardWinner.TotalIndex = TotalsFinal;
					cardWinner.WinType = 3;
					int MaxCountCardFinal = Math.Max(PlayerCards[0].cardNumber, Math.Max(PlayerCards[1].cardNumber, PlayerCards[2].cardNumber));
                	cardWinner.HighCardNumber = MaxCountCardFinal;
                	cardWinner.MidCardNumber = FindMiddleNo(PlayerCards);
                    return cardWinner;
				} else if (Math.Abs(PlayerCards[0].cardNumber - PlayerCards[1].cardNumber) == 0 || Math.Abs(PlayerCards[1].cardNumber - PlayerCards[2].cardNumber) == 0
				           || Math.Abs(PlayerCards[0].cardNumber - PlayerCards[2].cardNumber) == 0) {
					//Winner Pair Two Values Same
					int Totals = PlayerCards[0].cardNumber + PlayerCards[1].cardNumber + PlayerCards[2].cardNumber;
					// Here HighCardNumber is the paired number rather than the largest card, so
					// pairs compare by pair value first. On equal pairs the total decides, because
					// it equals twice the pair plus the odd card. Example 9,9,4: high 9, total 22,
					// mid 0; it loses to 9,9,7, which has total 25.
					if(Math.Abs(PlayerCards[0].cardNumber - PlayerCards[1].cardNumber) == 0)
					{
						cardWinner.HighCardNumber = PlayerCards[0].cardNumber;
					}else if(Math.Abs(PlayerCards[1].cardNumber - PlayerCards[2].cardNumber) == 0)
					{
						cardWinner.HighCardNumber = PlayerCards[1].cardNumber;
					}else if(Math.Abs(PlayerCards[0].cardNumber - PlayerCards[2].cardNumber) == 0)
					{
						cardWinner.HighCardNumber = PlayerCards[2].cardNumber;
					}
					cardWinner.TotalIndex = Totals;
					cardWinner.WinType = 5;
					cardWinner.MidCardNumber = FindMiddleNo(PlayerCards);
					return cardWinner;
				} else {
					// With no pair, run or flush the hand is WinType 6. It is ranked by its
					// highest card, then its middle card, then its total, and by that point the
					// total only reflects the lowest card.
					int Totals = PlayerCards[0].cardNumber + PlayerCards[1].cardNumber + PlayerCards[2].cardNumber;
					cardWinner.TotalIndex = Totals;
					cardWinner.WinType = 6;
					int MaxCountCard = Math.Max(PlayerCards[0].cardNumber, Math.Max(PlayerCards[1].cardNumber, PlayerCards[2].cardNumber));
                	cardWinner.HighCardNumber = MaxCountCard;
                	cardWinner.MidCardNumber = FindMiddleNo(PlayerCards);
                    return cardWinner;
				}
			}
		}

		/// <summary>
		/// Picks the winning hand among all players. Hands are graded by GetWinner and sorted into
		/// six buckets. The else-if chain then looks only at the lowest-numbered bucket that holds
		/// any hand, so a single WinType 1 hand beats everything else. Empty input leaves
		/// sharewinners empty, and the final index throws.
		/// </summary>
		public static CardWinner GetWinnerFinal(CardContainer[] AllPlayerCards){
			List<CardWinner> sharecards = new List<CardWinner>();
			List<CardWinner> sharewinners = new List<CardWinner>();
			for (int k = 0; k < AllPlayerCards.Length; k++)
			{
				CardWinner cardWinner = GetWinner(AllPlayerCards[k].Cards,AllPlayerCards[k].Position);
			    sharecards.Add(cardWinner);
			}
			List<CardWinner> WinType1 = new List<CardWinner>();
            List<CardWinner> WinType2 = new List<CardWinner>();
            List<CardWinner> WinType3 = new List<CardWinner>();
            List<CardWinner> WinType4 = new List<CardWinner>();
            List<CardWinner> WinType5 = new List<CardWinner>();
            List<CardWinner> WinType6 = new List<CardWinner>();

            for (int j = 0; j < sharecards.Count; j++)
            {
                if (sharecards[j].WinType == 1)
                {
				    WinType1.Add(sharecards[j]);
                }
                else if (sharecards[j].WinType == 2)
                {
                    WinType2.Add(sharecards[j]); 
                }
                else if (sharecards[j].WinType == 3)
                {
                    WinType3.Add(sharecards[j]);
                }
                else if (sharecards[j].WinType == 4)
                {
                    WinType4.Add(sharecards[j]); 
                }
                else if (sharecards[j].WinType == 5)
                {
                    WinType5.Add(sharecards[j]); 
                }
                else if (sharecards[j].WinType == 6)
                {
                    WinType6.Add(sharecards[j]); 
                }
            }
            // A lone hand in the best bucket wins outright. With several hands, those sharing the
            // largest HighCardNumber are kept, and if more than one remains, the largest
            // TotalIndex decides. Every hand tied on that total is added.
            if (WinType1.Count > 0 && WinType1.Count < 2)
            {
				sharewinners.Add(WinType1[0]);
            }
            else if (WinType1.Count > 0 && WinType1.Count > 1)
            {
                double maxHigh = getMaxValue(WinType1);
                List<CardWinner> sameHigh = new List<CardWinner>();
				
                for (int i = 0; i < WinType1.Count; i++)
                {
                    if (WinType1[i].HighCardNumber == maxHigh)
                    {
                        sameHigh.Add(WinType1[i]);
                    }
                }
                if (sameHigh.Count > 1)
                {
                    double totalvalue = getMaxTotalValue(sameHigh);
                    for (int i = 0; i < sameHigh.Count; i++)
                    {
                        if (sameHigh[i].TotalIndex == totalvalue)
                        {
						   sharewinners.Add(sameHigh[i]);
                        }
                    }
                }
                else
                {
				   sharewinners.Add(sameHigh[0]);
                }
            }
            else if (WinType2.Count > 0 && WinType2.Count < 2)
            {
     					
                sharewinners.Add(WinType2[0]);
            }
            else if (WinType2.Count > 0 && WinType2.Count > 1)
            {
                double maxHigh = getMaxValue(WinType2);
                List<CardWinner> sameHigh = new List<CardWinner>();
                for (int i = 0; i < WinType2.Count; i++)
                {
                    if (WinType2[i].HighCardNumber == maxHigh)
                    {
                        sameHigh.Add(WinType2[i]);
                    }
                }
                if (sameHigh.Count > 1)
                {
                    double totalvalue = getMaxTotalValue(sameHigh);
                    for (int i = 0; i < sameHigh.Count; i++)
                    {
                        if (sameHigh[i].TotalIndex == totalvalue)
                        {
						    sharewinners.Add(sameHigh[i]);
                        }
                    }
                }
                else
                {
				   sharewinners.Add(sameHigh[0]);
                }
            }
            else if (WinType3.Count > 0 && WinType3.Count < 2)
            {
				sharewinners.Add(WinType3[0]);
            }
            else if (WinType3.Count > 0 && WinType3.Count > 1)
            {
                double maxHigh = getMaxValue(WinType3);
                List<CardWinner> sameHigh = new List<CardWinner>();
                for (int i = 0; i < WinType3.Count; i++)
                {
                    if (WinType3[i].HighCardNumber == maxHigh)
                    {
                        sameHigh.Add(WinType3[i]);
                    }
                }
                if (sameHigh.Count > 1)
                {
                    double totalvalue = getMaxTotalValue(sameHigh);
                    for (int i = 0; i < sameHigh.Count; i++)
                    {
                        if (sameHigh[i].TotalIndex == totalvalue)
                        {
                            sharewinners.Add(sameHigh[i]);
                        }
                    }
                }
                else
                {
                    sharewinners.Add(sameHigh[0]);
                }    
            }
            else if (WinType4.Count > 0 && WinType4.Count < 2)
            {
                sharewinners.Add(WinType4[0]);
                
            }
            else if (WinType4.Count > 0 && WinType4.Count > 1)
            {
                // WinType 4 adds a middle-card step between the highest card and the total.
                // Example: flushes K-9-2 and K-9-5 tie on high 13 and mid 9, then their totals of
                // 24 and 27 pick the second. K-10-2 would have won earlier, at the middle-card
                // step, with mid 10 over 9.
                double maxHigh = getMaxValue(WinType4);
                List<CardWinner> sameHigh = new List<CardWinner>();
                 for (int i = 0; i < WinType4.Count; i++)
                    {
                        if (WinType4[i].HighCardNumber == maxHigh)
                        {
                            sameHigh.Add(WinType4[i]);
                        }
                }
                if (sameHigh.Count > 1)
                {
                    // sameHigh holds at least two hands here, so FindMaxMidCard never receives an
                    // empty list.
                    double maxMid = FindMaxMidCard(sameHigh);
                    List<CardWinner> sameMid = new List<CardWinner>();
                    for (int i = 0; i < sameHigh.Count; i++)
                    {
                        if (sameHigh[i].MidCardNumber == maxMid)
                        {
                            sameMid.Add(sameHigh[i]);
                        }
                    }

                    if (sameMid.Count > 1)
                    {
                        double totalvalue = getMaxTotalValue(sameMid);
                        for (int i = 0; i < sameMid.Count; i++)
                        {
                            if (sameMid[i].TotalIndex == totalvalue)
                            {
                                sharewinners.Add(sameMid[i]);
                            }
                        }
                    }else{
                        sharewinners.Add(sameMid[0]);
                    }
                }
                else
                {
                    sharewinners.Add(sameHigh[0]);
                }
            }
            else if (WinType5.Count > 0 && WinType5.Count < 2)
            {
				
                sharewinners.Add(WinType5[0]);
            }
            else if (WinType5.Count > 0 && WinType5.Count > 1)
            {
                double maxHigh = getMaxValue(WinType5);
                List<CardWinner> sameHigh = new List<CardWinner>();

                for (int i = 0; i < WinType5.Count; i++)
                {
                    if (WinType5[i].HighCardNumber == maxHigh)
                    {
                        sameHigh.Add(WinType5[i]);
                    }
                }
                if (sameHigh.Count > 1)
                {
                    double totalvalue = getMaxTotalValue(sameHigh);
                    for (int i = 0; i < sameHigh.Count; i++)
                    {
                        if (sameHigh[i].TotalIndex == totalvalue)
                        {
                            sharewinners.Add(sameHigh[i]);
                            
                        }
                    }
                }
                else
                {
                    
                    sharewinners.Add(sameHigh[0]);
                }
            }
            else if (WinType6.Count > 0 && WinType6.Count < 2)
            {
				
                sharewinners.Add(WinType6[0]);
            }
            else if (WinType6.Count > 0 && WinType6.Count > 1)
            {
                // WinType 6 uses the same order as WinType 4: highest card, then middle card, then
                // total.
                double maxHigh = getMaxValue(WinType6);
                List<CardWinner> sameHigh = new List<CardWinner>();
                 for (int i = 0; i < WinType6.Count; i++)
                    {
                        if (WinType6[i].HighCardNumber == maxHigh)
                        {
                            sameHigh.Add(WinType6[i]);
                        }
                }
                if (sameHigh.Count > 1)
                {
                    double maxMid = FindMaxMidCard(sameHigh);
                    List<CardWinner> sameMid = new List<CardWinner>();
                    for (int i = 0; i < sameHigh.Count; i++)
                    {
                        if (sameHigh[i].MidCardNumber == maxMid)
                        {
                            sameMid.Add(sameHigh[i]);
                        }
                    }

                    if (sameMid.Count > 1)
                    {
                        double totalvalue = getMaxTotalValue(sameMid);
                        for (int i = 0; i < sameMid.Count; i++)
                        {
                            if (sameMid[i].TotalIndex == totalvalue)
                            {
                                sharewinners.Add(sameMid[i]);
                            }
                        }
                    }else{
                        sharewinners.Add(sameMid[0]);
                    }
                }
                else
                {
                    sharewinners.Add(sameHigh[0]);
                }
            }
            // After exact ties several hands can sit in sharewinners; only the first one, in
            // AllPlayerCards order, is returned.
            return sharewinners[0];
		}

		/// <summary>
		/// Returns the largest HighCardNumber in the list, starting from 0. Card numbers run from 2
		/// to 14, so the starting value never wins for a nonempty list, and an empty list returns
		/// 0.
		/// </summary>
		private static double getMaxValue(List<CardWinner> WinType)
        {
            double max = 0;
            double min = 0;
            double tempcard = 0;
            for (int i = 0; i < WinType.Count; i++)
            {
                tempcard = WinType[i].HighCardNumber;
                if (max < tempcard)
                {
                    max = tempcard;
                }
                if (min > tempcard)
                {
                    min = tempcard;
                }
            }
            return max;
        }

        /// <summary>
        /// Does the same scan over TotalIndex; for Deck cards the sums range from 6 to 42.
        /// </summary>
        private static double getMaxTotalValue(List<CardWinner> WinType)
        {

            double max = 0;
            double min = 0;
            double tempcard = 0;
            for (int i = 0; i < WinType.Count; i++)
            {
                tempcard = WinType[i].TotalIndex;
                if (max < tempcard)
                {
                    max = tempcard;
                }
                if (min > tempcard)
                {
                    min = tempcard;
                }
            }
            return max;
        }

        /// <summary>
        /// Builds the third card from the first two entries of PlayerCards, checking for a trio,
        /// then runs, then a flush, then a pair. Where the suit must differ from both cards, the
        /// suit loop overwrites c.cardType on each match. This keeps the highest suit number that
        /// neither card holds, for example 3 when the cards hold suits 0 and 2.
        /// </summary>
        public static Card JokerChange(Card[] PlayerCards)
        {
            List<int> suits = new List<int>();
            suits.Add(0);
            suits.Add(1);
            suits.Add(2);
            suits.Add(3);

            List<int> numbers = new List<int>();
            numbers.Add(2);
            numbers.Add(3);
            numbers.Add(4);
            numbers.Add(5);
            numbers.Add(6);
            numbers.Add(7);
            numbers.Add(8);
            numbers.Add(9);
            numbers.Add(10);
            numbers.Add(11);
            numbers.Add(12);
            numbers.Add(13);
            numbers.Add(14);

            Card c = new Card();
            // Equal numbers take the same number in a suit neither card has, which makes a trio.
            // Example: 7 of suit 0 and 7 of suit 2 give 7 of suit 3.
            if (PlayerCards[0].cardNumber == PlayerCards[1].cardNumber){
				c.cardNumber = PlayerCards[0].cardNumber;
				for (int i = 0; i < suits.Count; i++)
                {
                    if(PlayerCards[0].cardType != suits[i] && PlayerCards[1].cardType != suits[i]){
						c.cardType = suits[i];
                    }
                }
            }//  Special case
            else if ((Math.Abs(PlayerCards[0].cardNumber - PlayerCards[1].cardNumber) == 1) && PlayerCards[0].cardType == PlayerCards[1].cardType){
                  // Neighbouring numbers in one suit extend the run in that suit. 2 and 3 take the
                  // ace (14) to make A-2-3. A pair containing 14 must be K-A, so it takes 12.
                  // Otherwise the card is one above the higher number, so 6 and 7 give 8.
                  c.cardType = PlayerCards[0].cardType;
                    if((PlayerCards[0].cardNumber == 2 && PlayerCards[1].cardNumber == 3 ) || (PlayerCards[1].cardNumber == 2 && PlayerCards[0].cardNumber == 3)){
                    	c.cardNumber = 14;
                    } else if(PlayerCards[0].cardNumber == 14 || PlayerCards[1].cardNumber == 14){
						    for(int j=0; j < PlayerCards.Length; j++){
                             c.cardNumber = 12;
							}
                    }
                    else{
				    c.cardNumber = FindGreaterBetweenTwoNo(PlayerCards) + 1;
                   }

            }//  Special case
              else if ((Math.Abs(PlayerCards[0].cardNumber - PlayerCards[1].cardNumber) == 2) && PlayerCards[0].cardType == PlayerCards[1].cardType)
            {
                // Numbers two apart in one suit get the gap filled, so 5 and 7 give 6. With an ace
                // the other card is 12, so 13 goes between them. The pair 14 and 2 differs by 12
                // and never reaches this branch.
                c.cardType = PlayerCards[0].cardType;
                if (PlayerCards[0].cardNumber == 14 || PlayerCards[1].cardNumber == 14)
                {
                    for (int j = 0; j < PlayerCards.Length; j++)
                    {
                        c.cardNumber = 13;
                    }
                }
                else
                {
				    c.cardNumber = FindGreaterBetweenTwoNo(PlayerCards) - 1;
                }
            } //  Special case
                         else if ((Math.Abs(PlayerCards[0].cardNumber - PlayerCards[1].cardNumber) == 1) && (PlayerCards[0].cardType != PlayerCards[1].cardType))
            {
				
                
                // The number rules match the same-suit neighbour case, but the suit comes from the
                // loop, so the result is a run that is not a flush and scores WinType 3.
                for (int i = 0; i < suits.Count; i++)
                {
                    if (PlayerCards[0].cardType != suits[i] && PlayerCards[1].cardType != suits[i])
                    {
                        c.cardType = suits[i];
                    }
                }
                if ((PlayerCards[0].cardNumber == 2 && PlayerCards[1].cardNumber == 3 ) || (PlayerCards[1].cardNumber == 2 && PlayerCards[0].cardNumber == 3))
                {
                    c.cardNumber = 14;
                } else if(PlayerCards[0].cardNumber == 14 || PlayerCards[1].cardNumber == 14){
					for (int j = 0; j < PlayerCards.Length; j++)
                        {
                            c.cardNumber = 12;
                        }
                }else
                {
                    c.cardNumber = FindGreaterBetweenTwoNo(PlayerCards) + 1;
                }

            }
             else if ((Math.Abs(PlayerCards[0].cardNumber - PlayerCards[1].cardNumber) == 2) && (PlayerCards[0].cardType != PlayerCards[1].cardType))
            {
                
                // The gap is filled across suits, with the same ace handling as the same-suit
                // case.
                for (int i = 0; i < suits.Count; i++)
                {
                    if (PlayerCards[0].cardType != suits[i] && PlayerCards[1].cardType != suits[i])
                    {
                        c.cardType = suits[i];
                    }
                }
                if (PlayerCards[0].cardNumber == 14 || PlayerCards[1].cardNumber == 14)
                {
                    for (int j = 0; j < PlayerCards.Length; j++)
                    {
                        c.cardNumber = 13;
                    }
                }else
                {
                    c.cardNumber = FindGreaterBetweenTwoNo(PlayerCards) - 1;
                }
           }
           else if (PlayerCards[0].cardType == PlayerCards[1].cardType){
               // In the same suit with no pair or run, an ace with 2 or 3 still completes A-2-3.
               // Otherwise the numbers loop keeps the highest number neither card holds, which is
               // 14 unless one card is already 14, in which case it gives 13. Example: 4 and 9
               // give 14.
               c.cardType = PlayerCards[0].cardType;
               if((PlayerCards[0].cardNumber == 14 && PlayerCards[1].cardNumber == 2) || (PlayerCards[1].cardNumber == 14 && PlayerCards[0].cardNumber == 2)){
                   c.cardNumber = 3;
               }else if((PlayerCards[0].cardNumber == 14 && PlayerCards[1].cardNumber == 3) || (PlayerCards[1].cardNumber == 14 && PlayerCards[0].cardNumber == 3)){
                    c.cardNumber = 2;
               }else{
                   
               for (int i = 0; i < numbers.Count; i++)
               {
                   if(PlayerCards[0].cardNumber != numbers[i] && PlayerCards[1].cardNumber != numbers[i]){
                         c.cardNumber = numbers[i];
                   }
               }

            }
           }else{
                // With mixed suits and no relation, an ace with 2 or 3 still completes A-2-3.
                // Otherwise the higher number is repeated to make the higher of the two possible
                // pairs. Example: 4 of suit 0 and 9 of suit 1 give 9 of suit 3.
                if((PlayerCards[0].cardNumber == 14 && PlayerCards[1].cardNumber == 2) || (PlayerCards[1].cardNumber == 14 && PlayerCards[0].cardNumber == 2)){
                   c.cardNumber = 3;
               }else if((PlayerCards[0].cardNumber == 14 && PlayerCards[1].cardNumber == 3) || (PlayerCards[1].cardNumber == 14 && PlayerCards[0].cardNumber == 3)){
                    c.cardNumber = 2;
               }else{
				   c.cardNumber = FindGreaterBetweenTwoNo(PlayerCards);	                   
               }
                for (int i = 0; i < suits.Count; i++)
                {
                    
                    if (PlayerCards[0].cardType != suits[i] && PlayerCards[1].cardType != suits[i])
                    {
                        c.cardType = suits[i];
                    }
                }
           }
            return c;
        }

         /// <summary>
         /// Returns the larger of the first two card numbers; on a tie it returns cards[1], which
         /// has the same value.
         /// </summary>
         private static int FindGreaterBetweenTwoNo( Card[] cards)
         {
            int cardNo;
            if(cards[0].cardNumber > cards[1].cardNumber){
                cardNo = cards[0].cardNumber;
            }else{
                cardNo = cards[1].cardNumber;
            }
            return cardNo;
         }
	
	     /// <summary>
	     /// Returns the number strictly between the other two, or 0 when any two numbers are equal,
	     /// because every test uses strict comparisons. Each if checks one card as the middle in
	     /// either order. Example 4,9,6: the third test finds 9 &gt; 6 &gt; 4 and returns 6.
	     /// </summary>
	     private static int FindMiddleNo(Card[] cards)
         {
             int cardNo = 0;
             if ((cards[1].cardNumber > cards[0].cardNumber && cards[0].cardNumber > cards[2].cardNumber) || (cards[2].cardNumber > cards[0].cardNumber && cards[0].cardNumber > cards[1].cardNumber))
             {
                 cardNo = cards[0].cardNumber;
             }

             if ((cards[0].cardNumber > cards[1].cardNumber && cards[1].cardNumber > cards[2].cardNumber) || (cards[2].cardNumber > cards[1].cardNumber && cards[1].cardNumber > cards[0].cardNumber))
             {
                 cardNo = cards[1].cardNumber;
             }

             if ((cards[0].cardNumber > cards[2].cardNumber && cards[2].cardNumber > cards[1].cardNumber) || (cards[1].cardNumber > cards[2].cardNumber && cards[2].cardNumber > cards[0].cardNumber))
             {
                 cardNo = cards[2].cardNumber;
             }
             return cardNo;
         }

         /// <summary>
         /// Starts from int.MinValue so the first hand always sets the maximum. An empty list
         /// throws rather than returning that starting value.
         /// </summary>
         public static int FindMaxMidCard(List<CardWinner> list)
         {
            if (list.Count == 0)
                throw new InvalidOperationException("Empty list");
            int maxMid = int.MinValue;

            foreach (CardWinner hand in list)
            {
                if (hand.MidCardNumber > maxMid)
                    maxMid = hand.MidCardNumber;
            }
            return maxMid;
        }
	}

	/// <summary>
	/// Serializable holder for dealt CardContainer hands; GetCards returns the array passed to the
	/// constructor.
	/// </summary>
	[Serializable]
	 public class CardWrapper{
		public CardContainer[] ShuffleCards;

		public CardWrapper(CardContainer[] ShuffleCards){
			this.ShuffleCards = ShuffleCards;
		}

		public CardContainer[] GetCards(){
			return ShuffleCards;
		}
	}
   /// <summary>
   /// Serializable record of a user id and that user's cards, stored as strings.
   /// </summary>
   [Serializable]
	 public class UserCards{
	    public string UserId;
		public string[] Cards;
	 }

}
