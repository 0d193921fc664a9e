/*
 * Holds one table's betting state, including pot, limits, turn history, dealer and side-show
 * seats, and moves it through JSON with Unity's JsonUtility. Decimal fields are copied into string
 * mirrors before serializing and parsed back from them in DeSerialize, because JsonUtility does
 * not write decimals. Each SetPlayerTurnPosition call appends to a turn log, which
 * MaxBlindLimitCrossed counts per seat and GetLastPlayerTurnPosition reads back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	[Serializable]
	public class TeenPattiGame {

		public const int BLIND = 0;
		public const int SEEN = 1;
		public const int NONE = -1;
		public const int ACTIVE = 0;
		public const int PACK = 1;
		public const int GUEST = 2;

		public long MaxSideShow = 3;
		public long UserBlind;
		public long MaxBlind = -1;
		public decimal MaxChaal = -1;
		public long BootAmount = 0;
		public decimal MaxPot = -1;
		/// <summary>
		/// SerializeField lets these private fields reach the JSON output.
		/// </summary>
		[SerializeField]
		private decimal ChipsOnTable;
		[SerializeField]
		private int PlayerTurnPosition = -1;
		[SerializeField]
		public PhotonUserData PlayerTurnData;
		public decimal PreviousStack = -1;
		public int PreviousChaalType = -1;
		public int CurrentTurnLevel = -1;
		public int PackedPlayerPosition = -1;
		public int WinnerPosition = -1;
		public decimal WinAmount;
		[SerializeField]
		private List<int> PlayersTurns = new List<int>();
		public int DealerPos = -1;
		public int SideShowFrom = -1;
		public int SideShowTo = -1;

		public string MaxChaalStr = string.Empty;
		public string MaxPotStr = string.Empty;
		public string ChipsOnTableStr = string.Empty;
		public string PreviousStackStr = string.Empty;

		/** To add chip on to the table
		 */ 
		public void AddChips(decimal Chips){
			ChipsOnTable = ChipsOnTable + Chips;
		}

		/** Reset the object data*/ 
		public void Reset(){
			MaxBlind = -1;
			UserBlind = 0;
			MaxChaal = -1;
			BootAmount = 0;
			MaxPot = -1;
			ChipsOnTable = 0;
			PlayerTurnPosition = -1;
			PreviousStack = -1;
			PreviousChaalType = -1;
			CurrentTurnLevel = -1;
			PackedPlayerPosition = -1;
			WinnerPosition = -1;
			PlayerTurnData = null;
			PlayersTurns.Clear ();
		}



		/** To serialize the data into the Json string
		 */ 
		public string Serialize(){
			// The mirrors must be refreshed first, because the decimal fields themselves are not
			// written by ToJson.
			MaxChaalStr = MaxChaal.ToString();
			MaxPotStr = MaxPot.ToString();
			ChipsOnTableStr = ChipsOnTable.ToString();
			PreviousStackStr = PreviousStack.ToString ();

			return JsonUtility.ToJson(this);
		}

		/// <summary>
		/// Decimals are parsed from the string mirrors. PlayersTurns takes the parsed list itself,
		/// and MaxSideShow, PlayerTurnData and WinAmount keep their local values.
		/// </summary>
		public void DeSerialize(string Json){
			TeenPattiGame GameData = JsonUtility.FromJson<TeenPattiGame> (Json);
			this.MaxBlind = GameData.MaxBlind;
			this.UserBlind = GameData.UserBlind;
			this.MaxChaal = Convert.ToDecimal(GameData.MaxChaalStr);
			this.BootAmount = GameData.BootAmount;
			this.MaxPot = Convert.ToDecimal(GameData.MaxPotStr);
			this.ChipsOnTable = Convert.ToDecimal(GameData.ChipsOnTableStr);
			this.PlayerTurnPosition = GameData.PlayerTurnPosition;
			this.PreviousStack = Convert.ToDecimal(GameData.PreviousStackStr);
			this.PreviousChaalType = GameData.PreviousChaalType;
			this.CurrentTurnLevel = GameData.CurrentTurnLevel;
			this.PackedPlayerPosition = GameData.PackedPlayerPosition;
			this.WinnerPosition = GameData.WinnerPosition;
			this.PlayersTurns = GameData.PlayersTurns;
			this.DealerPos = GameData.DealerPos;
			this.SideShowFrom = GameData.SideShowFrom;
			this.SideShowTo = GameData.SideShowTo;
		}

		/** 
		 * TO Set and Get the data 
		 **/
		public void SetPlayerTurnPosition(int Position){
			PlayerTurnPosition = Position;
			PlayersTurns.Add (Position);
		}
		public int GetPlayerTurnPosition(){
			return PlayerTurnPosition;
		}
		public decimal GetChipsOnTable(){
			return ChipsOnTable;
		}
		public void SetChipsOnTable(decimal Chips){
			ChipsOnTable = Chips;
		}
		/// <summary>
		/// Builds a count per seat and returns true if any seat exceeds MaxBlind minus UserBlind.
		/// Example: MaxBlind 4 and UserBlind 1 allow 3 turns, so a fourth turn returns true. With
		/// the reset values (-1 and 0), any logged turn returns true, while an empty log returns
		/// false.
		/// </summary>
		public bool MaxBlindLimitCrossed(){
			Dictionary<int, int> turnCounts = new Dictionary<int, int>();
			for (int i = 0; i < PlayersTurns.Count; i++) {
				if (turnCounts.ContainsKey (PlayersTurns [i])) {
					turnCounts [PlayersTurns [i]]++;
					continue;
				}
				turnCounts.Add (PlayersTurns [i], 1);
			}

			foreach (int key in turnCounts.Keys) {
				int value = turnCounts [key];
				if (value > (MaxBlind - UserBlind)) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the entry before the latest one, or -1 when fewer than two turns are logged; for
		/// [2, 5, 3] it returns 5.
		/// </summary>
		public int GetLastPlayerTurnPosition(){
			if (PlayersTurns.Count == 0 || PlayersTurns.Count == 1) {
				return -1;
			}
			int index = PlayersTurns.Count;
			return PlayersTurns[index - 2];
		}
	}
}
