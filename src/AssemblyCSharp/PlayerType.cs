namespace AssemblyCSharp
{
	/// <summary>
	/// Values of PlayerController.PlayerType. WHO is the reset value for the next hand.
	/// </summary>
	public class PlayerType
	{
		public const int VALID = 0;
		public const int PACK = 1;
		public const int INACTIVE = 2;
		public const int BOT = 3;
		public const int WHO = 0;
	}
}
