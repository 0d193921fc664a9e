using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Watches the connection for the lobby.
/// </summary>
public class NetworkManager : MonoBehaviour {

	public static NetworkManager Instance;

	void Awake () {
		Instance = this;
	}

	/// <summary>
	/// Runs until stopped: checks the connection every second and calls onConnected or onDisconnected when it comes or
	/// goes, and once for the state at the start.
	/// </summary>
	public IEnumerator CheckForConnection (Action onConnected, Action onDisconnected) {
		bool first = true, was = false;
		while (true) {
			bool now = PhotonNetwork.connected;
			if (first || now != was) {
				if (now) {
					onConnected ();
				} else {
					onDisconnected ();
				}
			}
			first = false;
			was = now;
			yield return new WaitForSeconds (1f);
		}
	}
}
