/*
 * Sells the game's consumable products through Unity Purchasing and applies each purchase to the
 * game. Start waits a frame, init waits half a second more, and then every product id is
 * registered. OnInitialized stores the controller and extension provider in static fields that the
 * other methods check through IsInitialized. BuyProduct maps a ProductKind to its id and starts
 * the purchase. The store answers through ProcessPurchase, which grants the item in BuyOK and
 * reports the sale to IGAWorks_Manager, or through OnPurchaseFailed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

public class InAppPurchaser : MonoBehaviour, IStoreListener
{
	/// <summary>
	/// Set in Awake. The store state lives in the static fields below, so every instance shares it.
	/// </summary>
	public static InAppPurchaser Instance;

	/// <summary>
	/// Both references stay null until OnInitialized runs. Because they are static, they outlive
	/// this component, which lets init skip a repeat initialization.
	/// </summary>
	private static IStoreController m_StoreController;          // The Unity Purchasing system.
	private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

	// Product identifiers for all products capable of being purchased: 
	// "convenience" general identifiers for use with Purchasing, and their store-specific identifier 
	// counterparts for use with and outside of Unity Purchasing. Define store-specific identifiers 
	// also on each platform's publisher dashboard (iTunes Connect, Google Play Developer Console, etc.)

	public const string kProductIDConsumable_1 = "gold_2000";
	public const string kProductIDConsumable_2 = "gold_10000";
	public const string kProductIDConsumable_3 = "gold_28000";
	public const string kProductIDConsumable_4 = "gold_60000";
	public const string kProductIDConsumable_5 = "gold_160000";
	public const string kProductIDConsumable_6 = "gold_400000";
	public const string kProductIDConsumable_free = "ads_2200";
	public const string kProductIDConsumable_p1 = "package_2200";
	public const string kProductIDConsumable_p2 = "package2_11000";
	public const string kProductIDConsumable_p3 = "package3_33000";
	public const string kProductIDConsumable_p4 = "package4_110000";
	public const string kProductIDConsumable_c0 = "character0_2200";
	public const string kProductIDConsumable_c1 = "character1_11000";
	public const string kProductIDConsumable_c2 = "character2_33000";
	public const string kProductIDConsumable_c3 = "character3_110000";


	public string prodect_id_ios;
    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";
    private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";

    /// <summary>
    /// Maps a store id to its ProductKind. Only the gold, free-ads and package ids are listed; any
    /// other id, null included, keeps the initial gold_1. Example: "gold_28000" gives gold_3.
    /// </summary>
    public ProductKind GetProductKind(string productid)
    {
        ProductKind productKind = ProductKind.gold_1;
        switch (productid)
        {
            case kProductIDConsumable_1:
                productKind = ProductKind.gold_1;
                break;
            case kProductIDConsumable_2:
                productKind = ProductKind.gold_2;
                break;
            case kProductIDConsumable_3:
                productKind = ProductKind.gold_3;
                break;
            case kProductIDConsumable_4:
                productKind = ProductKind.gold_4;
                break;
            case kProductIDConsumable_5:
                productKind = ProductKind.gold_5;
                break;
            case kProductIDConsumable_6:
                productKind = ProductKind.gold_6;
                break;
            case kProductIDConsumable_free:
                productKind = ProductKind.free_ads;
                break;
            case kProductIDConsumable_p1:
                productKind = ProductKind.package_1;
                break;
            case kProductIDConsumable_p2:
                productKind = ProductKind.package_2;
                break;
            case kProductIDConsumable_p3:
                productKind = ProductKind.package_3;
                break;
            case kProductIDConsumable_p4:
                productKind = ProductKind.package_4;
                break;
            default:
                break;
        }

        return productKind;
    }

    /// <summary>
    /// The reverse of GetProductKind, which also covers the four character kinds; an unlisted kind
    /// returns string.Empty.
    /// </summary>
    public string GetProductId(ProductKind kind)
    {
        string productID = string.Empty;
        switch (kind)
        {
            case ProductKind.gold_1:
                productID = kProductIDConsumable_1;
                break;
            case ProductKind.gold_2:
                productID = kProductIDConsumable_2;
                break;
            case ProductKind.gold_3:
                productID = kProductIDConsumable_3;
                break;
            case ProductKind.gold_4:
                productID = kProductIDConsumable_4;
                break;
            case ProductKind.gold_5:
                productID = kProductIDConsumable_5;
                break;
            case ProductKind.gold_6:
                productID = kProductIDConsumable_6;
                break;
            case ProductKind.free_ads:
                productID = kProductIDConsumable_free;
                break;
            case ProductKind.package_1:
                productID = kProductIDConsumable_p1;
                break;
            case ProductKind.package_2:
                productID = kProductIDConsumable_p2;
                break;
            case ProductKind.package_3:
                productID = kProductIDConsumable_p3;
                break;
            case ProductKind.package_4:
                productID = kProductIDConsumable_p4;
                break;
            case ProductKind.character_0:
                productID = kProductIDConsumable_c0;
                break;
            case ProductKind.character_1:
                productID = kProductIDConsumable_c1;
                break;
            case ProductKind.character_2:
                productID = kProductIDConsumable_c2;
                break;
            case ProductKind.character_3:
                productID = kProductIDConsumable_c3;
                break;
            default:
                break;
        }

        return productID;
    }

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Start yields one frame and then runs init, which waits a further 0.5 s. Initialization is
	/// skipped if the static controller already exists from an earlier instance.
	/// </summary>
	IEnumerator Start ()
	{
		yield return null;

		StartCoroutine(init());
	}

	IEnumerator init()
	{
		yield return new WaitForSeconds(0.5f);
		if (m_StoreController == null)
		{
			InitializePurchasing();
		}
	}

	/// <summary>
	/// Returns at once when already initialized. Otherwise it registers all fifteen ids as
	/// Consumable, the ads-free and character products included, and starts asynchronous
	/// initialization that answers through OnInitialized or OnInitializeFailed. Every id
	/// GetProductId can return must be added here, or BuyProductID will not find that product.
	/// </summary>
	public void InitializePurchasing()
	{
		// If we have already connected to Purchasing ...
		if (IsInitialized())
		{
			// ... we are done here.
			return;
		}

		// Create a builder, first passing in a suite of Unity provided stores.
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        
		// Add products.
		builder.AddProduct(kProductIDConsumable_1, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable_2, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable_3, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable_4, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable_5, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable_6, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable_free, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable_p1, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable_p2, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable_p3, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable_p4, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable_c0, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable_c1, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable_c2, ProductType.Consumable);
		builder.AddProduct(kProductIDConsumable_c3, ProductType.Consumable);

		UnityPurchasing.Initialize(this, builder);
	}

    private bool IsInitialized()
	{
		// Only say we are initialized if both the Purchasing references are set.
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	//
	// --- IStoreListener
	//

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		// Purchasing has succeeded initializing. Collect our Purchasing references.
		Debug.Log("OnInitialized: PASS");

		// Overall Purchasing system, configured with products for this application.
		m_StoreController = controller;
		// Store specific subsystem, for accessing device-specific store features.
		m_StoreExtensionProvider = extensions;
	}

    /// <summary>
    /// Only logs the reason. The static references stay null, so LocalePrice returns "null" and
    /// BuyProductID refuses until InitializePurchasing is called again and succeeds.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
	{
		// Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}

    /// <summary>
    /// Returns the store's localized price text for kind once the store is initialized, and before
    /// that the literal string "null", not a null reference.
    /// </summary>
    public string LocalePrice(ProductKind kind)
	{
		if (IsInitialized())
		{
            string productId = GetProductId(kind);
            Product product = m_StoreController.products.WithID(productId);
            return product.metadata.localizedPriceString;
		}
        return "null";
	}   

    /// <summary>
    /// Only starts the purchase; the outcome arrives later through ProcessPurchase or
    /// OnPurchaseFailed.
    /// </summary>
    public void BuyProduct(ProductKind kind)
    {
        string productId = GetProductId(kind);
        BuyProductID(productId);
    }

    /// <summary>
    /// Refuses with only a log line when the store is not ready, or when the product is missing or
    /// unavailable, so no purchase callback fires in those cases.
    /// </summary>
    void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
	public void RestorePurchases ()
	{
		if (!IsInitialized())
		{
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			return;
		}
		
        // Restoration is requested only on iPhone and macOS, through the Apple extension. Its
        // callback only logs; restored items arrive through ProcessPurchase like new ones.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) => {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
	}

    // This is where the purchase is confirmed
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // BuyOK grants the reward first. The switch below only computes the amount sent to
        // IGAWorks_Manager as the price. Example: "gold_28000" maps to gold_3 and is reported as
        // 11000. Kinds the switch does not list report 0.
        BuyOK(args.purchasedProduct.definition.id);

        int gold = 0;
        ProductKind kind = GetProductKind(args.purchasedProduct.definition.id);
        switch (kind)
        {
            case ProductKind.gold_1:
                gold = 1100;
                break;
            case ProductKind.gold_2:
                gold = 4400;
                break;
            case ProductKind.gold_3:
                gold = 11000;
                break;
            case ProductKind.gold_4:
                gold = 22000;
                break;
            case ProductKind.gold_5:
                gold = 55000;
                break;
            case ProductKind.gold_6:
                gold = 110000;
                break;
            case ProductKind.free_ads:
                gold = 2200;
                break;
            case ProductKind.package_1:
                gold = 2200;
                break;
            case ProductKind.package_2:
                gold = 11000;
                break;
            case ProductKind.package_3:
                gold = 33000;
                break;
            case ProductKind.package_4:
                gold = 110000;
                break;
            default:
                break;
         }

         IGAWorks_Manager.instance.IGAWorks_Adbrix_Purchase(args.purchasedProduct.transactionID, args.purchasedProduct.definition.id, kind.ToString(), gold);

         // Returning Complete tells the store the purchase is finished at once, so it is not
         // delivered to ProcessPurchase again.
         return PurchaseProcessingResult.Complete;
     }
    /// <summary>
    /// Applies a purchase by its id. iemcode starts at 0 and only the gold and ads-free ids change
    /// it; it selects the m_ShopList row used for the gold display at the end.
    /// </summary>
    public void BuyOK(string itemid)
    {
        int iemcode = 0;
        switch (itemid) {
        case kProductIDConsumable_1:
            iemcode = 0;
            break;
        case kProductIDConsumable_2:
            iemcode = 1;
            break;
        case kProductIDConsumable_3:
            iemcode = 2;
            break;
        case kProductIDConsumable_4:
            iemcode = 3;
            break;
        case kProductIDConsumable_5:
            iemcode = 4;
            break;
        case kProductIDConsumable_6:
            iemcode = 5;
            break;
		// The ads-free product sets AdsFreeChk, persists it under "addfreechk", removes the banner
		// and refreshes the shop. If the daily mission popup is active, the top popup is popped.
		case kProductIDConsumable_free:
			iemcode = 8;
			GameManager.Instance.m_GameData.AdsFreeChk = true;
			SecurityPlayerPrefs.SetBool("addfreechk", true);
			AdMob_Manager.Instance.AdMob_Banner_Destory();
            Popup_Manager.INSTANCE.popup_list[(int)POPUP_TYPE.SHOP].GetComponent<ShopPop>().RestoreSetting();
            if (Popup_Manager.INSTANCE.popup_list[(int)POPUP_TYPE.DAILYMISSION].gameObject.activeSelf)
            {
                Popup_Manager.INSTANCE.Popup_Pop();
            }

			break;
		// Package purchases are passed to the item shop popup as indexes 0 to 3, in the order p1
		// to p4.
		case kProductIDConsumable_p1:
			Popup_Manager.INSTANCE.popup_list [(int)POPUP_TYPE.ITEM_SHOP].GetComponent<SpecialItemPop> ().BuyResult (0);
			break;
		case kProductIDConsumable_p2:
			Popup_Manager.INSTANCE.popup_list [(int)POPUP_TYPE.ITEM_SHOP].GetComponent<SpecialItemPop> ().BuyResult (1);
			break;
		case kProductIDConsumable_p3:
			Popup_Manager.INSTANCE.popup_list [(int)POPUP_TYPE.ITEM_SHOP].GetComponent<SpecialItemPop> ().BuyResult (2);
			break;
		case kProductIDConsumable_p4:
			Popup_Manager.INSTANCE.popup_list [(int)POPUP_TYPE.ITEM_SHOP].GetComponent<SpecialItemPop> ().BuyResult (3);
			break;
		// Character purchases mark characters 0 to 3 as owned in GameData.
		case kProductIDConsumable_c0:
			GameManager.Instance.m_GameData.SetHasCharacter(0, true);
			break;
		case kProductIDConsumable_c1:
			GameManager.Instance.m_GameData.SetHasCharacter(1, true);
			break;
		case kProductIDConsumable_c2:
			GameManager.Instance.m_GameData.SetHasCharacter(2, true);
			break;
		case kProductIDConsumable_c3:
			GameManager.Instance.m_GameData.SetHasCharacter(3, true);
			break;
        }

        //이미 팝업이 열려있다면
        if (Popup_Manager.INSTANCE.shoppopchk && iemcode <= (int)SHOP_TYPE.PACKAGE_6)
        {
            // Reached only while shoppopchk is set and iemcode is at most SHOP_TYPE.PACKAGE_6.
            // During a super sale the row's salegold is shown instead of gold. Example:
            // "gold_10000" sets iemcode 1, so row 1 of m_ShopList supplies the value.
            if (Singleton<TimeManager>.Instance.supersaletimechk)
            {
                Popup_Manager.INSTANCE.popup_list[(int)POPUP_TYPE.SHOP].GetComponent<ShopPop>().GoldSetting(Singleton<TableDataManager>.Instance.m_ShopList[iemcode].salegold);
            }
            else
            {
                Popup_Manager.INSTANCE.popup_list[(int)POPUP_TYPE.SHOP].GetComponent<ShopPop>().GoldSetting(Singleton<TableDataManager>.Instance.m_ShopList[iemcode].gold);
            }
        }
    }

    /// <summary>
    /// Logs the store-specific id and the reason, then hides the Circle loading indicator; GameData
    /// is left unchanged.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
		Loading.Instance.SetShow(false, LoadingType.Circle);
	}
}
