/*
 * Shows and hides its own object, writing the message text before showing; the plain Show writes
 * an empty message.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loader with an optional message.
/// </summary>
public class ProgressLoader : MonoBehaviour {

	public Text messageText;

	public void Show () {
		Show (string.Empty);
	}

	public void Show (string Message) {
		messageText.text = Message;
		gameObject.SetActive (true);
	}

	public void Hide () {
		gameObject.SetActive (false);
	}
}
