using UnityEngine;
using UnityEngine.UI;
using JsonData;

public class VipBuyItemScript : MonoBehaviour {

	public Text CoinText;
	public Text HammerText;

	public Text AmountText;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Plan values are shown as given, already as strings; the price gets a "Rs. " prefix.
	/// </summary>
	public void SetDetailOfOffer(JsonUtils.GetBuyPlan plan)
	{
		CoinText.text = plan.TotalCoins;
		HammerText.text = plan.TotalHammer;
		AmountText.text = "Rs. " + plan.PlanPrice;
	}
}
