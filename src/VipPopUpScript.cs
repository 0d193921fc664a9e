/*
 * Popup that deactivates itself and posts HideMainOverlay on close, and while enabled hides its
 * text object once dataRecive arrives, which the VIP list posts after building its grid.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class VipPopUpScript : MonoBehaviour {

	public const string dataRecive = "dataRecive";
	public Button btnClose;
	public Text text;


	/// <summary>
	/// Observing only while enabled means a dataRecive posted while the popup is inactive is not
	/// seen.
	/// </summary>
	void OnEnable()
	{
		this.AddObserver(DataGet, VipPopUpScript.dataRecive);
	}

	void OnDisable()
	{
		this.RemoveObserver(DataGet, VipPopUpScript.dataRecive);
	}


	public void ShowSettingPopup()
	{
		this.gameObject.SetActive (true);

	}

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

	public void DataGet(object sender, object args)
	{
		text.gameObject.SetActive (false);
	}
}
