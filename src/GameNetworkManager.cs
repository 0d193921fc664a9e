/*
 * Callback interfaces for connection, login and game events, plus a static helper that starts the
 * Photon connection and reports success. setDelegate must run first, because it stores the
 * callbacks that conncectToServer and its coroutine read. The report runs as a coroutine hosted by
 * the connection callback, which polls once per frame until PhotonNetwork.connected is true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public interface IServerConnectionResult {
	void serverConnectionSuccessCallBack (bool connected);
	void clientJoinedGame (bool success, string msg, int errorCode);
	void serverConnectionFailedCallBack (string message);
}

public interface IApiResult {
	void loginResultCallBack (Dictionary<string, string> result, bool error);
}

public interface IGameEvent {
	void receivedStartMatchingPlayersEvent (byte eventCode, object content, int senderID);
	void receivedSetGamePlayersEvent (byte eventCode, object content, int senderID);
	void receivedStartGamePlayEvent (byte eventCode, object content, int senderID);
	void receivedPlayerJoinedGameEvent (byte eventCode, object content, int senderID);
	void receivedPlayerLeftGameEvent (byte eventCode, object content, int senderID);
	void receivedPlayerTurnEvent (byte eventCode, object content, int senderID);
	void receivedPlayerPackEvent (byte eventCode, object content, int senderID);
	void receivedShuffleCardEvent (byte eventCode, object content, int senderID);
}

/// <summary>
/// Connects to Photon and reports the connection to the registered callbacks.
/// </summary>
public static class GameNetworkManager {

	private static IServerConnectionResult connectionResult;
	private static IApiResult apiResult;
	private static IGameEvent gameEvent;

	/// <summary>
	/// Replaces any earlier callbacks; a pending ReportWhenConnected reports to whichever
	/// connectionResult is set when it finishes.
	/// </summary>
	public static void setDelegate (IServerConnectionResult connectionResult, IApiResult apiResult, IGameEvent gameEvent) {
		GameNetworkManager.connectionResult = connectionResult;
		GameNetworkManager.apiResult = apiResult;
		GameNetworkManager.gameEvent = gameEvent;
	}

	/// <summary>
	/// The success report waits, on the callback's own object, until Photon is connected.
	/// </summary>
	public static void conncectToServer () {
		if (!PhotonNetwork.connected) {
			// The app version becomes Photon's game version, which keeps builds with different
			// versions apart.
			PhotonNetwork.ConnectUsingSettings (Application.version);
		}
		// With connectionResult null or not a MonoBehaviour, no coroutine starts and no success is
		// reported.
		MonoBehaviour host = connectionResult as MonoBehaviour;
		if (host != null) {
			host.StartCoroutine (ReportWhenConnected ());
		}
	}

	/// <summary>
	/// When already connected, the callback fires inside StartCoroutine itself; if the host object
	/// is deactivated or destroyed first, no report is made.
	/// </summary>
	private static IEnumerator ReportWhenConnected () {
		while (!PhotonNetwork.connected) {
			yield return null;
		}
		connectionResult.serverConnectionSuccessCallBack (true);
	}
}
