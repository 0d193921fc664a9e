/*
 * Property bag keyed by ActorNr, holding Cards, FinalCards, Possition and HukumCard.
 */
namespace AssemblyCSharp
{
	public class GameCards
	{
		public int ActorNr { get; set; }
		public int Possition{ get; set; }
		public Card[] Cards{ get; set; }
		public Card[] FinalCards{ get; set; }
		public int HukumCard { get; set; }
	}
}
