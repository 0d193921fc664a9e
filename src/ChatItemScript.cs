using JsonData;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One ready phrase of the chat popup. Choosing it posts ChatPopup.SEND_DEFAULT_MESSAGE with the phrase, which the popup
/// sends.
/// </summary>
public class ChatItemScript : MonoBehaviour {

	public Text MessageText;

	public void SetMessage (JsonUtils.ChattingMessage message) {
		MessageText.text = message.Message;
		GetComponent<Button> ().onClick.AddListener (() => this.PostNotification (ChatPopup.SEND_DEFAULT_MESSAGE, message));
	}
}
