using UnityEngine;

public class GameBillingManagerExampleMY : MonoBehaviour
{
    /// <summary>
    /// Becomes true only after product details load successfully, not merely after connecting.
    /// </summary>
    private static bool _isInited = false;				// true - if Manager is Inited

    #region "ID of products in store"

    public const string REMOVE_ADS 	 = "remove_ads";
    public const string UNLOCK_CARS	 = "unlock_cars";

    #endregion


	/// <summary>
	/// Guards init so products and handlers are registered only once. Later calls return
	/// immediately.
	/// </summary>
	private static bool ListnersAdded = false;			// skip - if double initialization

    private static System.Action<BillingResult> initCallback;
    private static System.Action<BillingResult> consumedCallback;
    private static System.Action<BillingResult> purchasedCallback;
    private static System.Action<BillingResult> forwardsCallback;
    private static System.Action<BillingResult> productConsumeCallback;


    /// <summary>
    /// Initing In-App Purchase Manager
    /// </summary>
    public static void init()
	{

		if (ListnersAdded){
			return;
		}

		AndroidInAppPurchaseManager.Client.AddProduct(REMOVE_ADS);
		AndroidInAppPurchaseManager.Client.AddProduct(UNLOCK_CARS);
                
		AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;

		AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;

		AndroidInAppPurchaseManager.Client.Connect();

		ListnersAdded = true;

	}

    /// <summary>
    /// Starting non-consumable procuct purchase
    /// You have to specify a product ID.
    /// Procut IDs are specified in our store.
    /// </summary>
    public static void purchase(string SKU)
	{
		AndroidInAppPurchaseManager.Client.Purchase(SKU);
	}

    /// <summary>
    /// Starting consumable item purchase
    /// You have to specify a product ID.
    /// Procut IDs are specified in our store.
    /// </summary>
    public static void consume(string SKU)
	{
		AndroidInAppPurchaseManager.Client.Consume(SKU);
	}


    //--------------------------------------
    // GET / SET
    //--------------------------------------

    public static bool isInited
    {
        get {
            return _isInited;
        }
    }

    //--------------------------------------
    // INITIALIZE
    //--------------------------------------

    /// <summary>
    /// Logic in purchasing. You have to change it in again, if you use another Game Pricing System
    /// </summary>
    private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase)
    {

        // SKUs other than these two are ignored. Each grant only writes a PlayerPrefs flag.
        switch (purchase.SKU)
        {

	        case REMOVE_ADS:
	            GameDataExampleMY.EnableRemoveAds();
	            break;

	        case UNLOCK_CARS:
	            GameDataExampleMY.EnableUnlockCars();
	            break;

        }

    }
    
    /// <summary>
    /// Process purchase result
    /// </summary>
    private static void OnProductPurchased(BillingResult result)
    {

        // Nothing is granted on failure. The player sees the billing message instead.
        if (result.IsSuccess)
        {
            OnProcessingPurchasedProduct(result.Purchase);
        }
        else
        {
            AndroidMessage.Create("Product Purchase Failed", result.Message); 
        }

        Debug.Log("Purchased Responce: " + result.Response.ToString() + " " + result.Message);

    }

    /// <summary>
    /// Android billing connected. Lets Load Inventory Data
    /// </summary>
    private static void OnBillingConnected(BillingResult result)
    {

		// Unsubscribes itself so that a repeated setup result doesn't fetch products again.
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;

        if (result.IsSuccess)
        {
            AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
            AndroidInAppPurchaseManager.Client.RetrieveProducDetails();
        }
			// Shown on success and failure alike.
			AndroidMessage.Create("Connection Responce", result.Message);

			Debug.Log ("Connection Responce: " + result.Response.ToString() + " " + result.Message);

		}

    private static void OnRetrieveProductsFinised(BillingResult result)
    {

		// A one-shot handler, the same as OnBillingConnected.
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;

		if (result.IsSuccess) 
		{

            // Runs before _isInited is set, so owned purchases are re-applied first.
            UpdateStoreData();
			_isInited = true;
		} 
		else
		{
            AndroidMessage.Create("Connection Responce", result.Message);
            
        }
    }


    /// <summary>
    /// Bridge to Game Purchasing Logic. If you need - update game data according to the items in the inventory
    /// </summary>
    private static void UpdateStoreData()
    {

		// Owned products are re-applied on every successful start, because the grants are kept
		// only in PlayerPrefs.
		foreach(GoogleProductTemplate p in AndroidInAppPurchaseManager.Client.Inventory.Products) {
			Debug.Log("Loaded product: " + p.Title);
		}

        //Checking if Purchased
        if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(REMOVE_ADS)) 	 { GameDataExampleMY.EnableRemoveAds();   }
        if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(UNLOCK_CARS)) 	 { GameDataExampleMY.EnableUnlockCars();   }

    }

}
