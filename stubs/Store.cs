// Stands in for Unity IAP (the app store's billing): products can be listed, but every purchase comes back failed as cancelled by the user, so nothing is paid.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }

	public enum PurchaseProcessingResult { Complete }

	public enum PurchaseFailureReason { ProductUnavailable, UserCancelled }

	public interface IExtensionProvider { }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		void InitiatePurchase(string productId);
	}

	public class ProductDefinition
	{
		public string id;
	}

	public class Product
	{
		public ProductDefinition definition;
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder
	{
		internal List<string> products = new List<string>();
		public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
		public ConfigurationBuilder AddProduct(string id, ProductType type) { products.Add(id); return this; }
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			listener.OnInitialized(new Controller { listener = listener, builder = builder }, null);
		}

		class Controller : IStoreController
		{
			public IStoreListener listener;
			public ConfigurationBuilder builder;

			public void InitiatePurchase(string productId)
			{
				Product product = new Product { definition = new ProductDefinition { id = productId } };
				listener.OnPurchaseFailed(product, builder.products.Contains(productId) ? PurchaseFailureReason.UserCancelled : PurchaseFailureReason.ProductUnavailable);
			}
		}
	}
}
