/*
 * Holds one UserId string, set through the constructor.
 */
namespace AssemblyCSharp
{
	public class CardSeenModel
	{
		public string UserId;
		public CardSeenModel(string UserId){
			this.UserId = UserId;
		}
	
	}
}
