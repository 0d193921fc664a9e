using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

/// <summary>
/// Popup shell for the range list; closing also asks for the main overlay to hide.
/// </summary>
public class RangePopupScript : MonoBehaviour {


	public Button btnClose;

	public void ShowSettingPopup()
	{
		this.gameObject.SetActive (true);

	}

	/// <summary>
	/// Posts "HideMainOverlay" after deactivating so the shared backdrop closes with the popup.
	/// </summary>
	public void HideBuyPopup()
	{
		this.gameObject.SetActive (false);
		this.PostNotification ("HideMainOverlay");
	}

	// Use this for initialization
	void Start () {

		btnClose.onClick.AddListener(() => HideBuyPopup());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
