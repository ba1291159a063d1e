// Stands in for Unity IAP (UnityEngine.Purchasing): a billing stand-in that answers on the next frame and declines every purchase unless a test approved it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable,
		NonConsumable
	}

	public enum PurchaseProcessingResult
	{
		Complete
	}

	public enum PurchaseFailureReason
	{
		PaymentDeclined,
		UserCancelled
	}

	public enum InitializationFailureReason
	{
		NoProductsAvailable
	}

	public interface IPurchasingModule
	{
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}

	public class ProductDefinition
	{
		public string id;
		public string storeSpecificId;
		public ProductType type;

		public ProductDefinition(string id, ProductType type)
		{
			this.id = id;
			this.storeSpecificId = id;
			this.type = type;
		}
	}

	public class ProductMetadata
	{
		public string isoCurrencyCode;
		public string localizedPriceString;
	}

	public class Product
	{
		public ProductDefinition definition;
		public ProductMetadata metadata;
		public bool availableToPurchase;
		public bool hasReceipt;
	}

	public class ProductCollection
	{
		Product[] products;

		internal ProductCollection(Product[] products)
		{
			this.products = products;
		}

		public Product[] all
		{
			get { return products; }
		}

		// null when no product has that id.
		public Product WithID(string id)
		{
			foreach (Product p in products) {
				if (p.definition.id == id) {
					return p;
				}
			}
			return null;
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;

		internal PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>();
	}

	public interface IAppleExtensions
	{
		void RestoreTransactions(Action<bool> callback);
		void RefreshAppReceipt(Action<string> successCallback, Action errorCallback);
	}

	public class ConfigurationBuilder
	{
		internal List<ProductDefinition> products = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
		{
			return new ConfigurationBuilder();
		}

		// A second product with the same id is ignored.
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			if (products.Find(p => p.id == id) == null) {
				products.Add(new ProductDefinition(id, type));
			}
			return this;
		}
	}

	public static class UnityPurchasing
	{
		// Answers the listener on the next frame: OnInitialized with the configured products,
		// or OnInitializeFailed(NoProductsAvailable) when the device is offline.
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			List<ProductDefinition> definitions = new List<ProductDefinition>(builder.products);
			Debug.Log("Store: initializing with " + definitions.Count + " products");
			FakeStore.NextFrame(() => {
				if (Application.internetReachability == NetworkReachability.NotReachable) {
					Debug.Log("Store: initialization failed, no connection");
					listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
					return;
				}
				List<Product> products = new List<Product>();
				foreach (ProductDefinition d in definitions) {
					products.Add(new Product {
						definition = d,
						metadata = new ProductMetadata {
							isoCurrencyCode = "USD",
							localizedPriceString = d.type == ProductType.Consumable ? "$0.99" : "$1.99"
						},
						availableToPurchase = true,
						hasReceipt = FakeStore.HasReceipt(d.id)
					});
				}
				Debug.Log("Store: initialized");
				listener.OnInitialized(new FakeStore.Controller(listener, products.ToArray()), new FakeStore.Extensions());
			});
		}
	}

	// The store behind UnityPurchasing. Every purchase is declined; only a test's own call may approve one.
	public static class FakeStore
	{
		// Receipts are the store account's: created once per process, they outlive game restarts.
		static HashSet<string> receipts = new HashSet<string>();

		// Cleared by each game restart.
		static bool approveNext;

		static StoreRunner runner;

		// Test hook: the next purchase is approved instead of declined.
		public static void ApproveNextPurchaseForTest()
		{
			approveNext = true;
		}

		// Test hook: the product has a receipt when the store next initializes (a purchase made earlier).
		public static void GiveReceiptForTest(string productId)
		{
			receipts.Add(productId);
		}

		// Test hook: forgets all receipts and any pending approval.
		public static void ResetForTest()
		{
			receipts.Clear();
			approveNext = false;
		}

		internal static bool HasReceipt(string productId)
		{
			return receipts.Contains(productId);
		}

		internal static void NextFrame(Action action)
		{
			if (runner == null) {
				GameObject go = new GameObject("~Store");
				UnityEngine.Object.DontDestroyOnLoad(go);
				runner = go.AddComponent<StoreRunner>();
			}
			runner.StartCoroutine(Later(action));
		}

		static IEnumerator Later(Action action)
		{
			yield return null;
			action();
		}

		internal class Controller : IStoreController
		{
			IStoreListener listener;
			ProductCollection collection;

			internal Controller(IStoreListener listener, Product[] products)
			{
				this.listener = listener;
				collection = new ProductCollection(products);
			}

			public ProductCollection products
			{
				get { return collection; }
			}

			// Answers on the next frame: declined (OnPurchaseFailed), or, if a test approved it, ProcessPurchase.
			public void InitiatePurchase(Product product)
			{
				Debug.Log("Store: purchase of " + product.definition.id + " started");
				NextFrame(() => {
					if (!approveNext) {
						Debug.Log("Store: purchase of " + product.definition.id + " declined");
						listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
						return;
					}
					approveNext = false;
					if (product.definition.type == ProductType.NonConsumable) {
						product.hasReceipt = true;
						receipts.Add(product.definition.id);
					}
					Debug.Log("Store: purchase of " + product.definition.id + " approved by a test");
					listener.ProcessPurchase(new PurchaseEventArgs(product));
				});
			}
		}

		internal class Extensions : IExtensionProvider, IAppleExtensions
		{
			public T GetExtension<T>()
			{
				return (T)(object)this;
			}

			public void RestoreTransactions(Action<bool> callback)
			{
				Debug.Log("Store: restore transactions not available");
				NextFrame(() => callback(false));
			}

			public void RefreshAppReceipt(Action<string> successCallback, Action errorCallback)
			{
				Debug.Log("Store: app receipt refresh failed");
				NextFrame(errorCallback);
			}
		}
	}

	internal class StoreRunner : MonoBehaviour
	{
	}
}
