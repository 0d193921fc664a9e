/*
 * Bonus popup. SetMessage stores the bonus and writes the formatted coin amount into the text.
 * Clicking OK hides the popup and posts HideMainOverlay, then AddBonusData with the stored bonus.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusPopupScript : MonoBehaviour
{
    public Button OkButton;
    public Text Message;

    JsonData.JsonUtils.CommonBonusPojo bonus;
    // Use this for initialization
    void Start()
    {
		// The bonus field is read when OK is clicked, so SetMessage must run before the click.
		OkButton.onClick.AddListener(() =>
		{
			gameObject.SetActive(false);
			 this.PostNotification("HideMainOverlay");
			 this.PostNotification("AddBonusData", bonus);
		});
    }


    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void SetMessage(JsonData.JsonUtils.CommonBonusPojo CommonBonusPojo)
    {
       bonus = CommonBonusPojo;
	   Message.text = "You Get " + AssemblyCSharp.CommonUtils.FormatScore(CommonBonusPojo.BonusCoins) + " "  + "Bonus Coins.";

    }
}
