using UnityEngine;
using UnityEngine.UI;
using JsonData;

public class GiftPopupScript : MonoBehaviour {

	public Button OkButton;
	public Text Message;
    /// <summary>
    /// One bonus object is reused, so each SetMessage overwrites what the next OK click will send.
    /// </summary>
    private JsonUtils.CommonBonusPojo CommonBonusPojos = new JsonUtils.CommonBonusPojo();
	void Start () {

		OkButton.onClick.AddListener (() => {

			gameObject.SetActive(false);
			this.PostNotification("HideMainOverlay");
            // The bonus is posted only on OK, after the overlay is hidden, so closing the popup
            // grants the gift.
            this.PostNotification("AddBonusData", CommonBonusPojos);
		
		});
		
	}
	
	public void Show()
	{
		gameObject.SetActive (true);
	}

	public void SetMessage(JsonUtils.GiftPojo data)
	{
        CommonBonusPojos.BonusCoins = data.OfferCoins;
        CommonBonusPojos.BonusHammer = data.OfferHammer;
        CommonBonusPojos.TotalCoins = data.TotalCoins;
        CommonBonusPojos.TotalHammer = data.TotalHammer;
		Message.text = data.OfferMessage;
	}
}
