using UnityEngine;
using UnityEngine.UI;
using JsonData;

namespace AssemblyCSharp
{
	/// <summary>
	/// Item of a casino table list. Choosing it records the table for the table scene, which joins it, and goes
	/// there. IsPlayerComingFromLobby is read and reset by the next room create.
	/// </summary>
	public class OpenCasinoItemHandler : MonoBehaviour
	{
		public static bool IsPlayerComingFromLobby;
		public Text TableText;
		JsonUtils.OpencasinoTable Table;

		public void SetTable (JsonUtils.OpencasinoTable table)
		{
			Table = table;
			TableText.text = table.TableName + "  Boot " + table.InitialBet + "  Max Bet " + table.MaxBet + "  Max Pot " + table.MaxPot;
			GetComponent<Button> ().onClick.AddListener (JoinTable);
		}

		public void JoinTable ()
		{
			IsPlayerComingFromLobby = true;
			GameController.Instance.JoinPrivateGame (Table, GameController.Instance.TypeOfGame);
			this.PostNotification ("LoadNext");
		}
	}
}
