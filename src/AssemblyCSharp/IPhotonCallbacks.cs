using ExitGames.Client.Photon;

namespace AssemblyCSharp
{
	/// <summary>
	/// Connection, room and player events that PhotonManager forwards to its attached listener.
	/// </summary>
	public interface IPhotonCallbacks
	{
		void ServerConnected ();
		void ServerDisconnected ();
		void ConnectedToMaster ();
		void RoomJoined ();
		void RoomJoinFailed ();
		void RandomRoomJoinFailed ();
		void RoomPropertiesChanged (Hashtable Properties);
		void PlayerConnected (PhotonPlayer Player);
		void PlayerDisconnected (PhotonPlayer Player);
		void PlayerPropertiesChanged (PhotonPlayer Player, Hashtable Properties);
		void OnLoginApiSuccess (PlayerDataModel PlayerData);
	}
}
