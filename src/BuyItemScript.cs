/*
 * Fills one store cell's labels from a buy plan.
 */
using UnityEngine;
using UnityEngine.UI;
using JsonData;

public class BuyItemScript : MonoBehaviour {

	public Text OfferText;
	public Text CoinText;
	public Text HammerText;

	public Text PurchageAmount;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Values are shown as given; for example Extra 20 and PlanPrice 99 display "20% Extra" and
	/// "Buy For Rs. 99".
	/// </summary>
	public void SetDetailOfOffer(JsonUtils.GetBuyPlan plan)
	{
		OfferText.text = plan.Extra + "% Extra";
		CoinText.text = plan.TotalCoins;
		HammerText.text = plan.TotalHammer;
		PurchageAmount.text = "Buy For Rs. " + plan.PlanPrice;
	}
}
