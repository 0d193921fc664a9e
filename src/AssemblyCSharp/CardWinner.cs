namespace AssemblyCSharp
{
	/// <summary>
	/// One evaluated hand: its seat, its rank (WinType 1 = trio ... 6 = high card) and the
	/// tie-break values.
	/// </summary>
	public class CardWinner
	{
		public int Position;
		public int WinType;
		public int HighCardNumber;
		public int MidCardNumber;
		public int TotalIndex;
	}
}
