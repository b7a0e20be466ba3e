using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using System;
namespace FENLANO
{
	/// <summary>
	/// Store listener for the coin and character products. Unity IAP sends OnInitialized,
	/// ProcessPurchase and OnPurchaseFailed to the instance passed to UnityPurchasing.Initialize,
	/// so purchases are credited to that instance's moneyPlayerPref and shown on its messageObj.
	/// </summary>
	public class In_App_Purchase_Manager : MonoBehaviour , IStoreListener
	{
        // Unity IAP objects 
        private static IStoreController m_StoreController;
        /// <summary>
        /// Both references are static. They outlive this component and are shared by every
        /// instance, so a later instance's Start sees them set and skips initialization.
        /// </summary>
        private static IExtensionProvider m_StoreExtensionProvider;
        // Product identifiers for all products capable of being purchased: 
        // "convenience" general identifiers for use with Purchasing, and their store-specific identifier 
        // counterparts for use with and outside of Unity Purchasing. Define store-specific identifiers 
        // also on each platform's publisher dashboard (iTunes Connect, Google Play Developer Console, etc.)
        // Store IDs
        // (1) = Coins
        public static string Coins_1_Lakh = "coins_120000";
        /// <summary>
        /// Each ID is registered in InitializePurchasing and matched ordinally in ProcessPurchase,
        /// so its case and spelling must agree exactly with the store entry.
        /// </summary>
        public static string Coins_2_Lakh = "coins_250000";
        public static string Coins_5_Lakh = "coins_500000";
        public static string Coins_10_Lakh = "coins_1000000";
        public static string Coins_50_Lakh = "coins_5000000";
        public static string Coins_1_Crore = "coins_10000000";
        // [2] = Characters
        public static string BluePlayer = "buy_100";
        /// <summary>
        /// The character IDs are also registered as consumables, so each can be bought again and
        /// every purchase is delivered to ProcessPurchase.
        /// </summary>
        public static string YellowPlayer = "buy_101";
        public static string RedPlayer = "buy_102";
        public static string GreenPlayer = "buy_103";
        [Tooltip("If your app uses playerprefs to store money in game , enter its name here")]
        public string moneyPlayerPref;
        public GameObject messageObj;
        private void Start()
        {
            // This runs before the init check, so the message panel starts hidden even when
            // purchasing is already set up. messageObj must be assigned.
            RemoveMessage();
            // If we haven't set up the Unity Purchasing reference
            if (m_StoreController == null)
            {
                // Begin to configure our connection to Purchasing
                InitializePurchasing();
            }
        }
        /// <summary>
        /// Registers every product and starts asynchronous initialization. It returns at once if
        /// both store references are already set.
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
            // Add a product to sell / restore by way of its identifier, associating the general identifier
            // with its store-specific identifiers.
            builder.AddProduct(Coins_1_Lakh, ProductType.Consumable);
            builder.AddProduct(Coins_2_Lakh, ProductType.Consumable);
            builder.AddProduct(Coins_5_Lakh, ProductType.Consumable);
            builder.AddProduct(Coins_10_Lakh, ProductType.Consumable);
            builder.AddProduct(Coins_50_Lakh, ProductType.Consumable);
            builder.AddProduct(Coins_1_Crore, ProductType.Consumable);
            // Only products added here can be found by WithID. An ID left out of this list makes
            // BuyProductID log a failure.
            builder.AddProduct(BluePlayer, ProductType.Consumable);
            builder.AddProduct(YellowPlayer, ProductType.Consumable);
            builder.AddProduct(RedPlayer, ProductType.Consumable);
            builder.AddProduct(GreenPlayer, ProductType.Consumable);
            // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
            // and this class instance. Expect a response either in OnInitialized or OnInitializeFailed.
            UnityPurchasing.Initialize(this, builder);
        }
        /// <summary>
        /// True only after OnInitialized has stored both references. A failed initialization leaves
        /// this false until InitializePurchasing is called again.
        /// </summary>
        private bool IsInitialized()
        {
            // Only say we are initialized if both the Purchasing references are set.
            return m_StoreController != null && m_StoreExtensionProvider != null;
        }
        /// <summary>
        /// Starts a purchase for a registered product ID. It only logs when purchasing is not
        /// initialized, the ID is unknown, or the store reports the product unavailable. The result
        /// arrives later in ProcessPurchase or OnPurchaseFailed.
        /// </summary>
        public void BuyProductID(string productId)
        {
            // If Purchasing has been initialized ...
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
                // Otherwise ...
                else
                {
                    // ... report the product look-up failure situation  
                    Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                }
            }
            // Otherwise ...
            else
            {
                // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
                // retrying initialization.
                Debug.Log("BuyProductID FAIL. Not initialized.");
            }
        }
        // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
        // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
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
            // Otherwise ...
            else
            {
                // We are not running on an Apple device. No work is necessary to restore purchases.
                Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
            }
        }

        // IStoreListener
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
        /// The references stay null here, so IsInitialized stays false and every store call in this
        /// class treats the store as uninitialized.
        /// </summary>
        public void OnInitializeFailed(InitializationFailureReason error)
        {
            // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
            Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
        }
        /// <summary>
        /// Each call credits one product: the balance under moneyPlayerPref is read, increased and
        /// written back. For example, a balance of 20,000 plus Coins_2_Lakh becomes 270,000. The
        /// balance is a 32-bit int, so it holds at most 2,147,483,647.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            // A consumable product has been purchased by this user.
            // If the product ID is one of the product IDs we define within Unity ...
            if (String.Equals(args.purchasedProduct.definition.id, Coins_1_Lakh, StringComparison.Ordinal))
            {
                // ... give coins ...
                Debug.Log("You have just purchased 1,00,000 coins!");
                GiveMessage("You have just purchased 1,00,000 coins!");
                // GetInt returns 0 when the key is absent, so the first purchase starts from a
                // zero balance.
                int m = PlayerPrefs.GetInt(moneyPlayerPref);
                m += 100000;
                PlayerPrefs.SetInt(moneyPlayerPref, m);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, Coins_2_Lakh, StringComparison.Ordinal))
            {
                // ... give coins ...
                Debug.Log("You have just purchased 2,50,000 coins!");
                GiveMessage("You have just purchased 2,50,000 coins!");
                int m = PlayerPrefs.GetInt(moneyPlayerPref);
                m += 250000;
                PlayerPrefs.SetInt(moneyPlayerPref, m);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, Coins_5_Lakh, StringComparison.Ordinal))
            {
                // ... give coins ...
                Debug.Log("You have just purchased 5,00,000 coins!");
                GiveMessage("You have just purchased 5,00,000 coins!");
                int m = PlayerPrefs.GetInt(moneyPlayerPref);
                m += 500000;
                PlayerPrefs.SetInt(moneyPlayerPref, m);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, Coins_10_Lakh, StringComparison.Ordinal))
            {
                // ... give coins ...
                Debug.Log("You have just purchased 10,00,000 coins!");
                GiveMessage("You have just purchased 10,00,000 coins!");
                int m = PlayerPrefs.GetInt(moneyPlayerPref);
                m += 1000000;
                PlayerPrefs.SetInt(moneyPlayerPref, m);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, Coins_50_Lakh, StringComparison.Ordinal))
            {
                // ... give coins ...
                Debug.Log("You have just purchased 50,00,000 coins!");
                GiveMessage("You have just purchased 50,00,000 coins!");
                int m = PlayerPrefs.GetInt(moneyPlayerPref);
                m += 5000000;
                PlayerPrefs.SetInt(moneyPlayerPref, m);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, Coins_1_Crore, StringComparison.Ordinal))
            {
                // ... give coins ...
                Debug.Log("You have just purchased 1,00,00,000 coins!");
                GiveMessage("You have just purchased 1,00,00,000 coins!");
                int m = PlayerPrefs.GetInt(moneyPlayerPref);
                m += 10000000;
                PlayerPrefs.SetInt(moneyPlayerPref, m);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, BluePlayer, StringComparison.Ordinal))
            {
                // ... give coins ...
                Debug.Log("You have just purchased 100 coins!");
                GiveMessage("You have just purchased 100 coins!");
                int m = PlayerPrefs.GetInt(moneyPlayerPref);
                m += 100;
                PlayerPrefs.SetInt(moneyPlayerPref, m);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, YellowPlayer, StringComparison.Ordinal))
            {
                // ... give coins ...
                Debug.Log("You have just purchased 101 coins!");
                GiveMessage("You have just purchased 101 coins!");
                int m = PlayerPrefs.GetInt(moneyPlayerPref);
                m += 101;
                PlayerPrefs.SetInt(moneyPlayerPref, m);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, RedPlayer, StringComparison.Ordinal))
            {
                // ... give coins ...
                Debug.Log("You have just purchased 102 coins!");
                GiveMessage("You have just purchased 102 coins!");
                int m = PlayerPrefs.GetInt(moneyPlayerPref);
                m += 102;
                PlayerPrefs.SetInt(moneyPlayerPref, m);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, GreenPlayer, StringComparison.Ordinal))
            {
                // ... give coins ...
                Debug.Log("You have just purchased 103 coins!");
                GiveMessage("You have just purchased 103 coins!");
                int m = PlayerPrefs.GetInt(moneyPlayerPref);
                m += 103;
                PlayerPrefs.SetInt(moneyPlayerPref, m);
            }
            else
                // Or ... an unknown product has been purchased by this user.
            {
                // Unknown IDs credit nothing but still reach the Complete result below, so the
                // store treats them as delivered.
                Debug.Log("Unknown Product Purchased!");
            }
            // Return a flag indicating whether this product has completely been received, or if the application needs 
            // to be reminded of this purchase at next app launch. Is useful when saving purchased products to the cloud, and when
            // that save is delayed.
            return PurchaseProcessingResult.Complete;
        }
        /// <summary>
        /// Logs the store-specific ID rather than the general one. Nothing is credited or shown to
        /// the player.
        /// </summary>
        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
            // this reason with the user to guide their troubleshooting actions.
            Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
        }
        /// <summary>
        /// Precondition: purchasing must be initialized and productID registered, because neither
        /// the controller nor the found product is checked for null.
        /// </summary>
        public string GetLocalizedPrice(string productID)
        {
            Product p = m_StoreController.products.WithID(productID);
            // Returns the numeric price as text, without a currency symbol, as formatted by the
            // decimal's ToString.
            return p.metadata.localizedPrice.ToString();
        }
        /// <summary>
        /// messageObj needs a direct child named Text_Content with a Text component. Transform.Find
        /// with a plain name searches only direct children.
        /// </summary>
        public void GiveMessage(string s)
        {
            messageObj.SetActive(true);
            Text t = messageObj.transform.Find("Text_Content").GetComponent<Text>();
            t.text = s;
        }
        public void RemoveMessage()
        {
            messageObj.SetActive(false);
        }
    }
}
