// Stand-in for Unity IAP: no store; every purchase comes back unpaid, and only a test's own call sets Store.paid.
namespace UnityEngine.Purchasing
{
	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public interface IStoreController
	{
		void InitiatePurchase(string productId);
	}

	public enum PurchaseProcessingResult { Complete }
	public enum PurchaseFailureReason { PaymentDeclined }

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

	public static class UnityPurchasing
	{
		/// <summary>
		/// OnInitialized is called at once, inside Initialize, unlike Unity IAP, which reports back
		/// later once the store answers.
		/// </summary>
		public static void Initialize(IStoreListener listener) => listener.OnInitialized(new Store { listener = listener });
	}

	public class Store : IStoreController
	{
		public static bool paid;
		internal IStoreListener listener;

		public void InitiatePurchase(string productId)
		{
			Product product = new Product { definition = new ProductDefinition { id = productId } };
			if (paid)
				listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
			else
				listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
		}
	}
}
