using UnityEngine;
using System;
using System.Collections;
using UnityEngine.Purchasing;

/// <summary>
/// Bridges Unity IAP and GameController. A store id is the publisher id, then the promo code if
/// any, then "." and the mapped item id.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{

    /// <summary>
    /// General product ids. Store ids are built from them through GetFullBundle and
    /// GetFullBundleWithPromo.
    /// </summary>
    public static string kProductIDConsumable = "consumable";
    public static string kProductIDlevelBundle1 = "iap.levelbundle1";
    public static string kProductIDlevelBundleAll = "iap.levelbundleall"; // starting from DORSALIO BM 2.0
    public static string kProductIDitem1 = "iap.item1";
    public static string kProductIDitem2 = "iap.item2";
    public static string kProductIDitem3 = "iap.item3"; // Max Life
    public static string kProductIDitem4 = "iap.item4"; // Restore Time
    public static string kProductIDitem5 = "iap.item5"; // Unlimited Lives
    public static string kProductIDSubscription = "subscription";

    public static int bundle1qty = 10;
    public static int bundle2qty = 20;

    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";
    private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";

    /// <summary>
    /// Static, so a second Purchaser does not start initialization again; Start checks these first.
    /// </summary>
    private static IStoreController m_StoreController; // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    GameController gc;


    ConfigurationBuilder confBuilder;


    void Start()
    {
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }

    void Awake()
    {

        // Runs before Start, so gc is ready when InitializePurchasing reads gameClient.
        gc = GameObject.Find("GameController").GetComponent<GameController>();
    }
    
    /// <summary>
    /// Example: publisher "pub" with "iap.item1" mapped to "x1" gives "pub.x1".
    /// </summary>
    string GetFullBundle(string b)
    {
        b = gc.gameClient.GetBundleMapping(b);
        return gc.gameClient.GetAndroidPublisherId() + "." + b;
    }
    
    /// <summary>
    /// The promo code is joined with no separator. With promo "pr", the same item becomes
    /// "pubpr.x1".
    /// </summary>
    string GetFullBundleWithPromo(String b)
    {
        b = gc.gameClient.GetBundleMapping(b);
        return gc.gameClient.GetAndroidPublisherId() + gc.gameClient.GetPromo1BundleCode() + "." + b;
    }
    
    String GetItemIdFromFullBundle(String fullBundle)
    {
        // Strips the promo-prefixed form. With an empty promo code this prefix also matches plain
        // ids.
        String itemId = fullBundle.Replace(gc.gameClient.GetAndroidPublisherId() + gc.gameClient.GetPromo1BundleCode() + ".", string.Empty);
        
        Hashtable mappings = gc.gameClient.GetBundleMappings();
        foreach (DictionaryEntry mapping in mappings)
        {
            String itemIdInMapping = (String) mapping.Value;
            String productIdInMapping = (String)mapping.Key;
            if (itemIdInMapping == itemId)
            {
                // Key "iap.item3" gives "3". Keys without "iap.item", such as "iap.levelbundle1",
                // come back unchanged.
                return ((String) mapping.Key).Replace("iap.item", string.Empty);
            }
            
        }
        // Every id with no mapping maps to the same empty key.
        return String.Empty;
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        confBuilder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());


        confBuilder.AddProduct(GetFullBundle(kProductIDlevelBundle1), ProductType.NonConsumable);
        confBuilder.AddProduct(GetFullBundle(kProductIDitem1), ProductType.Consumable);
        confBuilder.AddProduct(GetFullBundle(kProductIDitem2), ProductType.Consumable);


        //promo1
        if (gc.gameClient.GetPromo1BundleCode() != String.Empty)
        {
            confBuilder.AddProduct(GetFullBundleWithPromo(kProductIDlevelBundle1), ProductType.NonConsumable);
            confBuilder.AddProduct(GetFullBundleWithPromo(kProductIDitem1), ProductType.Consumable);
            confBuilder.AddProduct(GetFullBundleWithPromo(kProductIDitem2), ProductType.Consumable);
        }


        /*
             Starting from DORSALIO BM2.0 all non consumable are made consumable.
             Android API implements non consumable like single purchase inside the Store, 
             working in the same way of a subscription
             So we need to force the single purchase behaviuor 
             of non consumable productType inside the Android Store
             Why? Because in the occurrence of inventory's flush
             and sequent restoration Unity API can't handle the non consumable restore
             and do not throw any error: a removed consumable product cannot be restored.
             As well it will break the interface behaviuor (unsetting unlocked items).
             The implementation works on say that there is no item locked when the lang go default.
        */
        if (gc.forceAndroidIAPFlushHack)
        {
            // Only the product type differs between the branches. ProcessPurchase grants these
            // items the same way in both.
            confBuilder.AddProduct(GetFullBundle(kProductIDlevelBundleAll), ProductType.Consumable); // starting from DORSALIO BM 2.0
            confBuilder.AddProduct(GetFullBundle(kProductIDitem3), ProductType.Consumable);
            confBuilder.AddProduct(GetFullBundle(kProductIDitem4), ProductType.Consumable);
            confBuilder.AddProduct(GetFullBundle(kProductIDitem5), ProductType.Consumable);
            
            if (gc.gameClient.GetPromo1BundleCode() != String.Empty)
            {
                confBuilder.AddProduct(GetFullBundleWithPromo(kProductIDlevelBundleAll), ProductType.Consumable); // starting from DORSALIO BM 2.0
                confBuilder.AddProduct(GetFullBundleWithPromo(kProductIDitem3), ProductType.Consumable);
                confBuilder.AddProduct(GetFullBundleWithPromo(kProductIDitem4), ProductType.Consumable);
                confBuilder.AddProduct(GetFullBundleWithPromo(kProductIDitem5), ProductType.Consumable);
            }
        }
        else
        {
            confBuilder.AddProduct(GetFullBundle(kProductIDlevelBundleAll), ProductType.NonConsumable); // starting from DORSALIO BM 2.0
            confBuilder.AddProduct(GetFullBundle(kProductIDitem3), ProductType.NonConsumable);
            confBuilder.AddProduct(GetFullBundle(kProductIDitem4), ProductType.NonConsumable);
            confBuilder.AddProduct(GetFullBundle(kProductIDitem5), ProductType.NonConsumable);
            
            if (gc.gameClient.GetPromo1BundleCode() != String.Empty)
            {
                confBuilder.AddProduct(GetFullBundleWithPromo(kProductIDlevelBundleAll), ProductType.NonConsumable); // starting from DORSALIO BM 2.0
                confBuilder.AddProduct(GetFullBundleWithPromo(kProductIDitem3), ProductType.NonConsumable);
                confBuilder.AddProduct(GetFullBundleWithPromo(kProductIDitem4), ProductType.NonConsumable);
                confBuilder.AddProduct(GetFullBundleWithPromo(kProductIDitem5), ProductType.NonConsumable);
            }
        }

        // Asynchronous. The result arrives in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, confBuilder);
    }


    private bool IsInitialized()
    {
        // Both are set together in OnInitialized. Until then every purchase call fails without
        // contacting the store.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    public void BuyConsumable()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDConsumable);
    }

    public void BuyLevelBundle1()
    {
        BuyProductID(kProductIDlevelBundle1);
    }
    /*
        Starting from DORSALIO BM 2.0 all lang inapp are declared consumable.
        In this storefront implementation it is important to add gc.quietPurchase attribute 
        to avoid the appearing of the modal dialog for purchasing the lang again.
    */
    public void BuyLevelBundleAll()
    {

        gc.net.SendData("BuyLevelBundleAll");
        gc.quietPurchase = true;
        BuyProductID(kProductIDlevelBundleAll);
    }

    public void PreBuyProductID(string productId)
    {
        if (!gc.IsInputBlocked())
        {
            // The purchase is not started here. The overlay later calls BuyProductID with the
            // stored id. Nothing happens while input is blocked.
            gc.ShowBackPause();

            gc.OnShowBackPauseParam = productId;
            gc.OnShowBackPause = BuyProductID;
        }
    }

    /// <summary>
    /// Always looks up the promo-prefixed id. With an empty promo code, that is the plain
    /// registered id.
    /// </summary>
    public void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        productId = GetFullBundleWithPromo(productId);

        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            // ... report the unavailability of Purchasing subsystem
            Debug.Log("BuyProductID FAIL. Not initialized.");
            // Closes the overlay opened by PreBuyProductID and tells the user the store is
            // unreachable.
            gc.HideBackPause();
            gc.ShowNoConnection();
        }
    }


    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) =>
            {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    /// <summary>
    /// Failure callback for RefreshAppReceipt. It only reports and closes the overlay.
    /// </summary>
    void OnRefreshReceiptFailed()
    {
        gc.net.SendData("REFRESH failed.");
        Debug.Log("Refresh failed.");

        gc.HideBackPause();
    }

    /*
        ONLY FOR IOS
        Refresh AppReceipt and restore the IAP.
    */
    public void RefreshReceiptAndRestore()
    {
        print("restore refresh receipt only in ios!");
    }

    /// <summary>
    /// Uses the Apple extension, so it works only on Apple stores. The argument is ignored.
    /// </summary>
    void RefreshReceipt(string dummy)
    {
        m_StoreExtensionProvider.GetExtension<IAppleExtensions>().RefreshAppReceipt((result) =>
        {
            OnReceiptRefreshed();

        }, OnRefreshReceiptFailed);
    }

    void OnReceiptRefreshed()
    {
        gc.HideBackPause();
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        gc.net.SendData("On initialized!");

        // These must be set before the IsPurchased calls below, which read m_StoreController.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
        // Each lasting item is re-applied or cleared on every initialization, so local state
        // follows the store's receipts. A receipt on either the plain or the promo id counts.
        if (
            IsPurchased(GetFullBundle(kProductIDitem3)) || IsPurchased(GetFullBundleWithPromo(kProductIDitem3))
        )
        {
            gc.BuyMaxLivesSuccess(5, true);
        }
        else
        {
            gc.ClearIAPMaxLives();
        }
        if (
            IsPurchased(GetFullBundle(kProductIDitem4)) || IsPurchased(GetFullBundleWithPromo(kProductIDitem4))
        )
        {
            // 60 * 2 = 120, the same value ProcessPurchase grants. The true flag marks a restore;
            // ProcessPurchase passes false.
            gc.BuyRestoreTimeSuccess(60 * 2, true);
        }
        else
        {
            gc.ClearIAPRestoreTime();
        }
        if (
            IsPurchased(GetFullBundle(kProductIDitem5)) || IsPurchased(GetFullBundleWithPromo(kProductIDitem5))
        )
        {
            gc.BuyUnlimitedLivesSuccess(true);
        }
        else
        {
            gc.ClearIAPUnlimitedLives();
        }

        foreach (var product in m_StoreController.products.all)
        {
            // Prices are keyed by item number, for example "3". The first product for a key wins.
            String itemId = GetItemIdFromFullBundle(product.definition.id);
            if (!gc.pricesStr.ContainsKey(itemId))
            {
                // Stored as currency code, a space, then the localized price, for example "USD
                // $0.99".
                gc.pricesStr.Add(itemId, product.metadata.isoCurrencyCode + " " + product.metadata.localizedPriceString);
            }
        }
    }


    private bool IsPurchased(string iapId)
    {
        // Only ids registered in InitializePurchasing are passed in. With no promo code the promo
        // id equals the plain one.
        Product product = m_StoreController.products.WithID(iapId);
        return product.hasReceipt;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    bool productEquals(String comp1, String comp2)
    {
        // Ordinal match against both the plain and the promo-prefixed store id of a general id.
        return String.Equals(comp1, GetFullBundle(comp2), StringComparison.Ordinal)
            || String.Equals(comp1, GetFullBundleWithPromo(comp2), StringComparison.Ordinal)
        ;
    }

    /// <summary>
    /// Returns Complete for every product, including unrecognized ones, so the store does not
    /// deliver any of them again. Grants must happen here.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {

        // Compared with the raw general id, not a store id. This branch only logs.
        if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

        }
        else if (productEquals(args.purchasedProduct.definition.id, kProductIDlevelBundle1))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // bundle1qty is 10 levels.
            gc.AddPurchasedLevels(Purchaser.bundle1qty);
        }
        else if (productEquals(args.purchasedProduct.definition.id, kProductIDlevelBundleAll))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            gc.net.SendData("process purchase!!");
            gc.net.SendData(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            gc.BuyUnlimitedLivesSuccess(true);
            gc.HideBackPause();
        }
        else if (productEquals(args.purchasedProduct.definition.id, kProductIDitem1))
        {
            gc.BuySunsSuccess(10); // one time feature!! it can't be restored if achieved
        }
        else if (productEquals(args.purchasedProduct.definition.id, kProductIDitem2))
        {
            gc.BuySunsSuccess(25); // one time feature!! it can't be restored if achieved
        }
        else if (productEquals(args.purchasedProduct.definition.id, kProductIDitem3))
        {
            gc.BuyMaxLivesSuccess(5, false);
        }
        else if (productEquals(args.purchasedProduct.definition.id, kProductIDitem4))
        {
            gc.BuyRestoreTimeSuccess(60 * 2, false);
        }
        else if (productEquals(args.purchasedProduct.definition.id, kProductIDitem5))
        {
            gc.BuyUnlimitedLivesSuccess(false);
        }
        else
        {
            // An unrecognized product grants nothing, but the overlay is still closed.
            gc.HideBackPause();

            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Is useful when saving purchased products to the cloud, 
        // and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));

        gc.net.SendData(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
        gc.HideBackPause();

        // A user cancel only closes the overlay. Every other reason also shows the no-connection
        // notice.
        if (failureReason != PurchaseFailureReason.UserCancelled)
        {
            gc.ShowNoConnection();
        }
    }
}
