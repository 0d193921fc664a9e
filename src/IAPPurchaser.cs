using System.Collections.Generic;
using AssemblyCSharp;
using JsonData;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// In-app purchases of the store plans over the store's billing. A paid purchase is saved as the pending purchase
/// and sent to the server with its receipt; the server credits the plan only for a receipt the store confirms. A
/// purchase the store does not complete sends nothing.
/// </summary>
public class IAPPurchaser : IStoreListener {

	public static readonly IAPPurchaser Instance = new IAPPurchaser ();

	IStoreController controller;
	Dictionary<string, JsonUtils.GetBuyPlan> plans = new Dictionary<string, JsonUtils.GetBuyPlan> ();

	/// <summary>
	/// productIds and plans are in the same order.
	/// </summary>
	public void InitializePurchasing (List<string> productIds, JsonUtils.GetBuyPlan[] plans) {
		ConfigurationBuilder builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
		for (int i = 0; i < productIds.Count; i++) {
			this.plans [productIds [i]] = plans [i];
			builder.AddProduct (productIds [i], ProductType.Consumable);
		}
		UnityPurchasing.Initialize (this, builder);
	}

	public void BuyProduct (string productId) {
		if (controller == null) {
			Debug.Log ("Store not ready for " + productId);
			return;
		}
		controller.InitiatePurchase (productId);
	}

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions) {
		this.controller = controller;
	}

	public void OnInitializeFailed (InitializationFailureReason error) {
		Debug.Log ("Store not available: " + error);
	}

	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e) {
		JsonUtils.IAPDataPojo purchase = new JsonUtils.IAPDataPojo ();
		purchase.PlanId = plans [e.purchasedProduct.definition.id].PlanId;
		purchase.ReceptDetail = e.purchasedProduct.receipt;
		PlayerConfig.SaveIAPData (purchase);
		GameController.Instance.SendBuyPlane (purchase.PlanId, purchase.ReceptDetail);
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed (Product product, PurchaseFailureReason reason) {
		Debug.Log ("Purchase of " + product.definition.id + " not completed: " + reason);
	}
}
