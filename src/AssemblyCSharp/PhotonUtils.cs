using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

namespace AssemblyCSharp
{
	public static class PhotonUtils
	{
		/// <summary>
		/// Puts the saved profile into the local player's "profile" property, where the other
		/// players at the table read it.
		/// </summary>
		public static void SaveUserInPhoton ()
		{
			PlayerDataModel playerData = PlayerConfig.GetPlayerData ();
			Hashtable properties = new Hashtable ();
			properties.Add ("profile", playerData != null ? JsonUtility.ToJson (playerData) : string.Empty);
			PhotonNetwork.player.SetCustomProperties (properties);
		}
	}
}
