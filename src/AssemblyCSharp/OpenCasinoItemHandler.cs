using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Item of the open-casino lobby list. IsPlayerComingFromLobby is read and reset by the next
	/// room create.
	/// </summary>
	public class OpenCasinoItemHandler : MonoBehaviour
	{
		public static bool IsPlayerComingFromLobby;
	}
}
