/*
 * Message popup: Show activates it, and OK hides it again and posts HideMainOverlay so the overlay
 * is removed too.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinBigPopupScript : MonoBehaviour {

	public Button OkButton;
	public Text Message;

	// Use this for initialization
	void Start () {

		OkButton.onClick.AddListener (() => {

			gameObject.SetActive(false);
			this.PostNotification("HideMainOverlay");
		
		});
		
	}
	
	public void Show()
	{
		gameObject.SetActive (true);
	}

	public void SetMessage(string Msg)
	{
		Message.text = Msg;
	}
}
