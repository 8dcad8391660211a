/*
 * Sells three consumable credit packs and one non-consumable ads removal through Unity IAP. Start
 * registers the four product IDs and begins initialization, which finishes asynchronously in
 * OnInitialized. Until then IsInitialized is false, and the buy and restore calls only log. A buy
 * call only asks the store to charge. The store then calls ProcessPurchase for a paid item, which
 * rewards it through RaldaraGameManager.refToGameManager, or calls OnPurchaseFailed, which shows
 * the buy buttons again.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The store: three credit packs (1000, 3000, 5000) and the ads removal. Credits and the
/// removal are granted only from ProcessPurchase, when the store says a purchase is paid.
/// </summary>
public class RaldaraPurchaser : MonoBehaviour, IStoreListener
{

	#region Private Vars
	/// <summary>
	/// Both fields are set only in OnInitialized, and IsInitialized is true only when both are
	/// non-null.
	/// </summary>
	private IStoreController storeController;
	private IExtensionProvider storeExtensionProvider;

	/// <summary>
	/// ProcessPurchase matches these by exact string, so each ID must equal the product ID the
	/// store reports for that item.
	/// </summary>
	private const string productID01 = "raldara.credits1000";
	private const string productID02 = "raldara.credits3000";
	private const string productID03 = "raldara.credits5000";
	private const string productIDRemoveAds01 = "raldara.removeads";
	#endregion


	#region Methods
	void Start ()
	{
		if (IsInitialized ()) {
			return;
		}

		ConfigurationBuilder builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());

		builder.AddProduct (productID01, ProductType.Consumable);
		builder.AddProduct (productID02, ProductType.Consumable);
		builder.AddProduct (productID03, ProductType.Consumable);
		// NonConsumable makes the store treat the removal as owned for good, so it can be
		// restored; the Consumable packs can be bought again and again.
		builder.AddProduct (productIDRemoveAds01, ProductType.NonConsumable);

		UnityPurchasing.Initialize (this, builder);
	}


	public bool IsInitialized ()
	{
		return storeController != null && storeExtensionProvider != null;
	}


	public void BuyProduct01 ()
	{
		BuyProductID (productID01);
	}


	public void BuyProduct02 ()
	{
		BuyProductID (productID02);
	}


	public void BuyProduct03 ()
	{
		BuyProductID (productID03);
	}


	public void BuyRemoveAds01 ()
	{
		BuyProductID (productIDRemoveAds01);
	}


	/// <summary>
	/// This needs OnInitialized to have run, because storeController is used here without a check.
	/// </summary>
	public string GetProduct01RaldaraPriceString ()
	{
		return storeController.products.WithID (productID01).metadata.localizedPriceString;
	}


	public string GetProduct02RaldaraPriceString ()
	{
		return storeController.products.WithID (productID02).metadata.localizedPriceString;
	}


	public string GetProduct03RaldaraPriceString ()
	{
		return storeController.products.WithID (productID03).metadata.localizedPriceString;
	}


	/// <summary>
	/// A missing or unavailable product, or a call before initialization, is only logged and
	/// nothing is charged.
	/// </summary>
	void BuyProductID (string productId)
	{
		if (IsInitialized ()) {
			Product product = storeController.products.WithID (productId);

			if (product != null && product.availableToPurchase) {
				Debug.Log ("Purchasing product: " + product.definition.id);
				storeController.InitiatePurchase (product);
			} else {
				Debug.Log ("BuyProductID: FAIL. Product " + productId + " not found or not available for purchase");
			}
		} else {
			Debug.Log ("BuyProductID: FAIL. Not initialized.");
		}
	}


	/// <summary>
	/// This goes through the Apple store extension; the boolean passed to the callback only reports
	/// how the request itself ended.
	/// </summary>
	public void RestorePurchases ()
	{
		if (!IsInitialized ()) {
			Debug.Log ("RestorePurchases: FAIL. Not initialized.");
			return;
		}

		// Restored purchases come back through ProcessPurchase.
		storeExtensionProvider.GetExtension<IAppleExtensions> ().RestoreTransactions ((bool result) => {
			Debug.Log ("RestorePurchases: " + result + ". If no further messages, no purchases available to restore.");
		});
	}


	//--- IStoreListener

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log ("OnInitialized: PASS");

		storeController = controller;
		storeExtensionProvider = extensions;
	}


	/// <summary>
	/// The failure is only logged and the fields stay null, so later buy and restore calls keep
	/// logging that the store is not initialized.
	/// </summary>
	public void OnInitializeFailed (InitializationFailureReason error)
	{
		Debug.Log ("OnInitializeFailed InitializationFailureReason:" + error);
	}


	/// <summary>
	/// Example: a paid productID02 adds 3000 credits through AddCreditsMoneyFromBuy(3000).
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args)
	{
		string id = args.purchasedProduct.definition.id;

		if (id == productID01) {
			RaldaraGameManager.refToGameManager.AddCreditsMoneyFromBuy (1000);
		} else if (id == productID02) {
			RaldaraGameManager.refToGameManager.AddCreditsMoneyFromBuy (3000);
		} else if (id == productID03) {
			RaldaraGameManager.refToGameManager.AddCreditsMoneyFromBuy (5000);
		} else if (id == productIDRemoveAds01) {
			RaldaraGameManager.refToGameManager.RemoveAdsInGameFromBuy ();
		} else {
			Debug.Log ("ProcessPurchase: FAIL. Unrecognized product: " + id);
		}

		// Complete tells Unity IAP the transaction is finished, so it is not delivered again;
		// unrecognized IDs are also completed after the log.
		return PurchaseProcessingResult.Complete;
	}


	public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log ("OnPurchaseFailed: " + product.definition.id + ", " + failureReason);

		RaldaraGameManager.refToGameManager.guiBuyCreditsMenu.ShowAllProductsButtons ();
		if (product.definition.id == productIDRemoveAds01) {
			RaldaraGameManager.refToGameManager.ShowRemoveAdsButton ();
		}
	}
	#endregion
}
