/*
 * Runs a chat popup that sends either typed text or one of four preset phrases. Every send posts
 * SEND_MESSAGE with the text and then closes the popup through HidePopup. While the popup is
 * enabled, it also listens for SEND_DEFAULT_MESSAGE and relays that payload's Message the same
 * way.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatPopup : MonoBehaviour {
    public static readonly string SEND_MESSAGE = "ChatPopUp.SendMessage";
    public static readonly string SEND_DEFAULT_MESSAGE = "ChatPopUp.SendDefaultMessage";

    void OnEnable () {
        // The observer exists only while the popup is active, so default messages posted while it
        // is hidden are not relayed.
        NotificationExtensions.AddObserver (this, SendDefaultMessage, SEND_DEFAULT_MESSAGE);
    }
    void OnDisable () {
        NotificationExtensions.RemoveObserver (this, SendDefaultMessage, SEND_DEFAULT_MESSAGE);
    }

    public Button CloseButton;
    public InputField MessageInput;
    public Button SendMessageButton;
    public Button ChatMessage1;
    public Button ChatMessage2;
    public Button ChatMessage3;
    public Button ChatMessage4;

    // Use this for initialization
    void Start () {
        CloseButton.onClick.AddListener (HidePopup);
        SendMessageButton.onClick.AddListener (GetMessageFromInputField);
        ChatMessage1.onClick.AddListener (() => {
            SetTextOnMessage (0);
        });
        ChatMessage2.onClick.AddListener (() => {
            SetTextOnMessage (1);
        });
        ChatMessage3.onClick.AddListener (() => {
            SetTextOnMessage (2);
        });
        ChatMessage4.onClick.AddListener (() => {
            SetTextOnMessage (3);
        });
    }

    // Update is called once per frame
    void Update () {

    }

    public void HidePopup () {
        // Deactivating the object runs OnDisable, which unsubscribes SEND_DEFAULT_MESSAGE until
        // the popup is shown again.
        this.gameObject.SetActive (false);
        this.PostNotification (AssemblyCSharp.PopupHandler.CLOSE_OVERLAY);
    }


    public void GetMessageFromInputField () {
        string message = MessageInput.text.ToString ();
        // Empty input posts nothing and leaves the popup open.
        if (!string.IsNullOrEmpty (message)) {
            this.PostNotification (SEND_MESSAGE, message);
            MessageInput.text = string.Empty;
            HidePopup ();
        }
    }

    /// <summary>
    /// Positions 0 to 3 fill the input with a preset phrase. Any other value leaves the current
    /// text, which is sent only if it is not empty.
    /// </summary>
    public void SetTextOnMessage (int position) {
        if (position == 0) {
            MessageInput.text = "Please play Blind";
        } else if (position == 1) {
            MessageInput.text = "Please play Fast";
        } else if (position == 2) {
            MessageInput.text = "That's how you win it";
        } else if (position == 3) {
            MessageInput.text = "I Love Unique TeenPatti";
        }
        GetMessageFromInputField ();
    }


    public void SendDefaultMessage (object sender, object args) {

        // args must be a ChattingMessage, or the cast throws.
        JsonData.JsonUtils.ChattingMessage data = (JsonData.JsonUtils.ChattingMessage) args;
        // Unlike the typed path, this text is posted without an emptiness check.
        this.PostNotification (SEND_MESSAGE, data.Message);
        HidePopup ();
    }




}
