namespace AssemblyCSharp
{
	/// <summary>
	/// Values of PlayerController.ChaalType. A new hand starts blind (NORMAL).
	/// </summary>
	public class ChaalType
	{
		public const int NORMAL = 0;
	}
}
