// Stand-in for PUN classic's Photon.MonoBehaviour and Photon.PunBehaviour (the callback base class); callbacks are sent by PhotonNetwork's pump.
using System.Collections.Generic;
using ExitGames.Client.Photon;

namespace Photon
{
	/// <summary>
	/// Empty in this stub, unlike PUN's Photon.MonoBehaviour, which gives subclasses a photonView
	/// property that finds the PhotonView on the same GameObject.
	/// </summary>
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
	}

	public class PunBehaviour : Photon.MonoBehaviour
	{
		public virtual void OnConnectedToPhoton() { }
		public virtual void OnConnectedToMaster() { }
		public virtual void OnConnectionFail(DisconnectCause cause) { }
		public virtual void OnDisconnectedFromPhoton() { }
		public virtual void OnCustomAuthenticationFailed(string debugMessage) { }
		public virtual void OnCustomAuthenticationResponse(Dictionary<string, object> data) { }
		public virtual void OnJoinedLobby() { }
		public virtual void OnLeftLobby() { }
		public virtual void OnLobbyStatisticsUpdate() { }
		public virtual void OnReceivedRoomListUpdate() { }
		public virtual void OnCreatedRoom() { }
		public virtual void OnJoinedRoom() { }
		public virtual void OnLeftRoom() { }
		public virtual void OnPhotonCreateRoomFailed(object[] codeAndMsg) { }
		public virtual void OnPhotonJoinRoomFailed(object[] codeAndMsg) { }
		public virtual void OnPhotonRandomJoinFailed(object[] codeAndMsg) { }
		public virtual void OnPhotonMaxCccuReached() { }
		public virtual void OnPhotonPlayerConnected(PhotonPlayer newPlayer) { }
		public virtual void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer) { }
		public virtual void OnMasterClientSwitched(PhotonPlayer newMasterClient) { }
		public virtual void OnPhotonPlayerPropertiesChanged(object[] playerAndUpdatedProps) { }
		public virtual void OnPhotonCustomRoomPropertiesChanged(Hashtable propertiesThatChanged) { }
		public virtual void OnOwnershipRequest(object[] viewAndPlayer) { }
		public virtual void OnPhotonInstantiate(PhotonMessageInfo info) { }
		public virtual void OnUpdatedFriendList() { }
		public virtual void OnWebRpcResponse(OperationResponse response) { }
	}
}
