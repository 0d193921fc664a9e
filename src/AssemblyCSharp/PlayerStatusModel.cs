/*
 * Wraps a single PlayerStatus flag passed in through the constructor.
 */
namespace AssemblyCSharp
{
	public class PlayerStatusModel
	{
		public bool PlayerStatus;
		public PlayerStatusModel(bool PlayerStatus){
			this.PlayerStatus = PlayerStatus;
		}
	}
}
