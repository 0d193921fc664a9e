/*
 * Panel with two buttons, ClosButton and Test, that each deactivate it and post HideMainOverlay
 * just as HideVipPopup does; ShowSettingPopup reactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class VipBuyScript : MonoBehaviour {

	public Button ClosButton;
	public Button Test;

	public void ShowSettingPopup()
	{
		this.gameObject.SetActive (true);


	}

	public void HideVipPopup()
	{
		this.gameObject.SetActive (false);
		this.PostNotification ("HideMainOverlay");
	}

	// Use this for initialization
	void Start () {

		ClosButton.onClick.AddListener (() => {
			this.gameObject.SetActive (false);
			this.PostNotification ("HideMainOverlay");} );

		Test.onClick.AddListener (() => {
			this.gameObject.SetActive (false);
			this.PostNotification ("HideMainOverlay");} );

	}
}
