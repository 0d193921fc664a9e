/*
 * Serializable data record for one player's ID, chips, hammers and position.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace AssemblyCSharp
{
	[System.Serializable]
	public class PlayerModel
	{
		public int ID;
		public int Chips;
		public int Hammers;
		public int GlobalPosition;
		public PlayerModel()
		{
		}
	}
}
