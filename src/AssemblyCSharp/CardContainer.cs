/*
 * Serializable pairing of an integer position with an array of cards.
 */
using System;
using Random = System.Random;

namespace AssemblyCSharp 
{
	[Serializable]
	public class CardContainer
	{

		public CardContainer()
		{
		}

		public int Position;
		public Card[] Cards;	
	}
}
