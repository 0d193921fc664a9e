/*
 * Serializable card value holding two integer fields, set together by the two-argument
 * constructor.
 */
using System;
using Random = System.Random;

namespace AssemblyCSharp 
{
	[Serializable]
	public class Card
	{
		public Card(int pCardType, int pCardNumber)
		{
			cardType = pCardType;
			cardNumber = pCardNumber;
		}

		public Card()
		{
		}


		public int cardType;
		public int cardNumber;
		
	}
}
