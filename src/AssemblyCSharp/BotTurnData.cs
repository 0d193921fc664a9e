/*
 * Plain data holder pairing decimal Points with ChalStatus text and Position.
 */
namespace AssemblyCSharp
{
	public class BotTurnData
	{
		public decimal Points;
		public string ChalStatus;
		public int Position;
	}
}
