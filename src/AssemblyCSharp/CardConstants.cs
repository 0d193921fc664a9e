/*
 * Integer codes for card suits and card ranks, held as plain constants: the four suits are
 * numbered 0 to 3 and the thirteen ranks 1 to 13.
 */
namespace AssemblyCSharp
{
	public class CardConstants
	{
		public CardConstants ()
		{
		}

		public const int CARD_TYPE_CLUBS	= 0;
		public const int CARD_TYPE_DIAMONDS	= 1;
		public const int CARD_TYPE_HEARTS	= 2;
		public const int CARD_TYPE_SPADES	= 3;

		/// <summary>
		/// Ace counts as 1 and jack, queen and king as 11 to 13, so ranks 2 through 10 equal their
		/// face numbers.
		/// </summary>
		public const int CARD_A	= 1;
		public const int CARD_2	= 2;
		public const int CARD_3	= 3;
		public const int CARD_4	= 4;
		public const int CARD_5	= 5;
		public const int CARD_6	= 6;
		public const int CARD_7	= 7;
		public const int CARD_8	= 8;
		public const int CARD_9	= 9;
		public const int CARD_10= 10;
		public const int CARD_J	= 11;
		public const int CARD_Q	= 12;
		public const int CARD_K	= 13;
	}
}
