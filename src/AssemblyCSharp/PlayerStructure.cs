/*
 * Fixed table of five player slots, indexed 0 to 4. Add rejects any other index, and Remove
 * empties a slot by setting it to null.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace AssemblyCSharp
{
	[System.Serializable]
	public class PlayerStructure
	{
		PlayerModel[] Players = new PlayerModel[5];

		public PlayerStructure()
		{

		}

		public void Add(int index, PlayerModel PlayerModel) {
			if (index > 4 || index < 0) {
				throw new System.Exception ();
			}
			Players [index] = PlayerModel;
		}

		public void Remove(int index) {
			Players [index] = null;
		}

		public PlayerModel Get(int index) {
			return Players [index];
		}
	}
}
