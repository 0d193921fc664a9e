using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Watches the internet connection for the lobby.
/// </summary>
public class NetworkManager : MonoBehaviour {

	public static NetworkManager Instance;

	void Awake () {
		Instance = this;
	}

	public IEnumerator CheckForConnection (Action onConnected, Action onDisconnected) {
		yield break;
	}
}
