/*
 * Indexes the given player controllers by list position, so key 0 maps to Players[0].
 */
using UnityEngine;
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public class PlayerManager : MonoBehaviour
	{
		private List<PlayerController> Players;
		private Dictionary<int,PlayerController> PlayerTable = new Dictionary<int, PlayerController>();

		public PlayerManager (List<PlayerController> Players)
		{
			this.Players = Players;
		}

		void init() {
			for (int i = 0; i < Players.Count; i++) {
				// Dictionary.Add throws on a repeated key, so a second init call fails.
				PlayerTable.Add (i,Players [i]);
			}
		}
	}
}
