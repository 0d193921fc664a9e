using System.Collections.Generic;
using AssemblyCSharp;
using JsonData;
using UnityEngine;

/// <summary>
/// Ready phrases of the chat popup: lists the phrases the backend's GetChatMessage reply saved, one cell a phrase, each
/// time the popup opens.
/// </summary>
public class ChatListScript : MonoBehaviour {

	public GameObject CellPrefab;
	private List<GameObject> list = new List<GameObject> ();

	void OnEnable () {
		foreach (GameObject cell in list) {
			Destroy (cell);
		}
		list.Clear ();
		JsonUtils.ChattingMessagemain phrases = PlayerConfig.GetMessageData ();
		if (phrases == null) {
			return;
		}
		foreach (JsonUtils.ChattingMessage phrase in phrases.Items) {
			GameObject cell = Instantiate (CellPrefab, transform, false);
			cell.GetComponent<ChatItemScript> ().SetMessage (phrase);
			list.Add (cell);
		}
	}
}
