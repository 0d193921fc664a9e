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
	/// Extra is shown as a percentage, so a value of 20 reads "20% Extra".
	/// </summary>
	public void SetDetailOfOffer(JsonUtils.GetBuyPlan plane)
	{
		OfferText.text = plane.Extra + "% Extra";
		CoinText.text = plane.TotalCoins;
		HammerText.text = plane.TotalHammer;
		PurchageAmount.text = "Buy For Rs. " + plane.PlanPrice;
	}
}
