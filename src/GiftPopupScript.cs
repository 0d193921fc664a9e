/*
 * Gift popup that shows an offer message; OK hides it, posts HideMainOverlay, then posts
 * AddBonusData carrying the offer's coin and hammer amounts.
 */
using UnityEngine;
using UnityEngine.UI;
using JsonData;

public class GiftPopupScript : MonoBehaviour {

	public Button OkButton;
	public Text Message;
    /// <summary>
    /// One bonus object is reused for every show, so SetMessage must run before OK for the posted
    /// data to match the offer shown.
    /// </summary>
    private JsonUtils.CommonBonusPojo bonus = new JsonUtils.CommonBonusPojo();
	void Start () {

		OkButton.onClick.AddListener (() => {

			gameObject.SetActive(false);
			this.PostNotification("HideMainOverlay");
            this.PostNotification("AddBonusData", bonus);
		
		});
		
	}
	
	public void Show()
	{
		gameObject.SetActive (true);
	}

	public void SetMessage(JsonUtils.GiftPojo data)
	{
        bonus.BonusCoins = data.OfferCoins;
        bonus.BonusHammer = data.OfferHammer;
        bonus.TotalCoins = data.TotalCoins;
        bonus.TotalHammer = data.TotalHammer;
		Message.text = data.OfferMessage;
	}
}
