// Stand-in for Unity IAP (UnityEngine.Purchasing) over the device store's billing (no store can be reached here): products are registered and every purchase is answered as not paid; Store, the stand-in's own class, is the store's side: only a test's call to Store.PayNext makes the next purchase paid, and the game's server checks a receipt with Store.Consume.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }

	public enum PurchaseProcessingResult { Complete }

	public enum PurchaseFailureReason { PaymentDeclined, ProductUnavailable }

	public enum InitializationFailureReason { NoProductsAvailable }

	public interface IPurchasingModule { }

	public interface IExtensionProvider { }

	public interface IStoreController
	{
		void InitiatePurchase(string productId);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public class ProductDefinition
	{
		public string id { get; internal set; }
	}

	public class Product
	{
		public ProductDefinition definition { get; internal set; }
		public string receipt { get; internal set; }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<string> products = new List<string>();

		public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(id);
			return this;
		}
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			if (builder.products.Count == 0) listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
			else listener.OnInitialized(new Store.Controller(listener, builder.products), null);
		}
	}

	public static class Store
	{
		static bool payNext;
		static readonly Dictionary<string, string> paid = new Dictionary<string, string>(); // receipt -> product, until consumed

		/// <summary>A test's own call: the next purchase is paid and gets a receipt.</summary>
		public static void PayNext() { payNext = true; }

		/// <summary>The store's check of a receipt: true once for a paid purchase of that product, which is then consumed.</summary>
		public static bool Consume(string receipt, string productId)
		{
			string product;
			if (receipt == null || !paid.TryGetValue(receipt, out product) || product != productId) return false;
			paid.Remove(receipt);
			return true;
		}

		internal sealed class Controller : IStoreController
		{
			readonly IStoreListener listener;
			readonly List<string> products;

			internal Controller(IStoreListener listener, List<string> products) { this.listener = listener; this.products = products; }

			public void InitiatePurchase(string productId)
			{
				var product = new Product { definition = new ProductDefinition { id = productId } };
				if (!products.Contains(productId)) { listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable); return; }
				if (!payNext) { listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined); return; }
				payNext = false;
				product.receipt = "{\"Store\":\"StandIn\",\"TransactionID\":\"" + Guid.NewGuid().ToString("N") + "\",\"Payload\":\"\"}";
				paid[product.receipt] = productId;
				listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
			}
		}
	}
}
