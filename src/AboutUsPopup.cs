/*
 * Shows and hides the about-us panel by toggling its GameObject; hiding, including by the close
 * button, also posts HideMainOverlay.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class AboutUsPopup : MonoBehaviour {

	public Button btnClose;


	public void ShowAboutUsPopup()
	{
		this.gameObject.SetActive (true);


	}

	public void HideAboutUsPopup()
	{
		this.gameObject.SetActive (false);
		this.PostNotification ("HideMainOverlay");
	}
	// Use this for initialization
	void Start () {
		
		btnClose.onClick.AddListener(() => HideAboutUsPopup());
	}
}
