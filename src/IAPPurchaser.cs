using System.Collections.Generic;
using JsonData;

/// <summary>
/// In-app purchases of the store plans.
/// </summary>
public class IAPPurchaser {

	public static readonly IAPPurchaser Instance = new IAPPurchaser ();

	public void InitializePurchasing (List<string> productIds, JsonUtils.GetBuyPlan[] plans) {
	}

	public void BuyProduct (string productId) {
	}
}
