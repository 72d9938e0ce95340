using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Set in Awake, so the most recently awoken Purchaser replaces any earlier one.
    /// </summary>
    public static Purchaser instance;

    //IAP
    //consumbale
    public static string kProductIDConsumablePack1 = "com.spiel.dodger.pack1";
    public static string kProductIDConsumablePack2 = "com.spiel.dodger.pack2";
    public static string kProductIDConsumablePack3 = "com.spiel.dodger.pack3";
    public static string kProductIDConsumablePack4 = "com.spiel.dodger.pack4";
    public static string kProductIDConsumablePack5 = "com.spiel.dodger.pack5";
    public static string kProductIDConsumablePack6 = "com.spiel.dodger.pack6";
    //non consumable
    public static string kProductIDNonConsumable = "com.spiel.dodger.noads";
    //subscription weekly
    public static string kProductIDSubscription = "com.spiel.dodger.vip";
    //subscription month
    public static string kProductIDSubscriptionM = "com.spiel.dodger.vip1month";
    //subscription year
    public static string kProductIDSubscriptionY = "com.spiel.dodger.vip1year";

    /// <summary>
    /// These are static, so the store connection outlives this component. A Purchaser created after
    /// a scene reload skips initialization when they are already set.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    public List<Product> P;
    [SerializeField] CoinsGUI coinsGUI;

    //alerts
    [SerializeField] GameObject citsImage;
    [SerializeField] Text citsImageText;
    [SerializeField] Button citsImageOkBtn;

    //apple
    IAppleExtensions m_AppleExtensions;
    //google
    IGooglePlayStoreExtensions m_GooglePlayStoreExtensions;

    //subscription
    public SubscriptionInfo subscriptionInfo;
    public SubscriptionInfo subscriptionInfom;
    public SubscriptionInfo subscriptionInfoy;

    // Subscription IAP
    //weekly
    private static string kProductNameAppleSubscription = "com.spiel.dodger.vip";
    /// <summary>
    /// The Apple and Google subscription names equal the general IDs. The store-specific lookups in
    /// IsWSubActive and its siblings rely on this, so changing a name here means changing those
    /// lookups too.
    /// </summary>
    private static string kProductNameGooglePlaySubscription = "com.spiel.dodger.vip";
    //month
    private static string kProductNameAppleSubscriptionM = "com.spiel.dodger.vip1month";
    private static string kProductNameGooglePlaySubscriptionM = "com.spiel.dodger.vip1month";
    //year
    private static string kProductNameAppleSubscriptionY = "com.spiel.dodger.vip1year";
    private static string kProductNameGooglePlaySubscriptionY = "com.spiel.dodger.vip1year";

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        Debug.Log("Purchaser START");
        // Skipped when an earlier Purchaser already connected, since the controller is static.
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }

        // The connecting popup is shown without its OK button. OnInitialized hides it, and
        // OnInitializeFailed changes the text and shows the button.
        citsImageText.text = "Contacting Google PlayStore...";
        citsImage.gameObject.SetActive(true);
        citsImageOkBtn.gameObject.SetActive(false);
    }

    public void InitIAP()
    {
        if (m_StoreController == null)
        {
            citsImageText.text = "Contacting Google PlayStore...";
            citsImage.gameObject.SetActive(true);
            citsImageOkBtn.gameObject.SetActive(false);

            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }

    /// <summary>
    /// Like InitIAP, but starts initialization without showing the connecting popup.
    /// </summary>
    public void InitIAPNoAds()
    {
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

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
        builder.AddProduct(kProductIDConsumablePack1, ProductType.Consumable);
        builder.AddProduct(kProductIDConsumablePack2, ProductType.Consumable);
        builder.AddProduct(kProductIDConsumablePack3, ProductType.Consumable);
        builder.AddProduct(kProductIDConsumablePack4, ProductType.Consumable);
        builder.AddProduct(kProductIDConsumablePack5, ProductType.Consumable);
        builder.AddProduct(kProductIDConsumablePack6, ProductType.Consumable);
        builder.AddProduct(kProductIDNonConsumable, ProductType.NonConsumable);
        //weekly
        builder.AddProduct(kProductIDSubscription, ProductType.Subscription, new IDs
        {
            { kProductNameAppleSubscription, AppleAppStore.Name },
            { kProductNameGooglePlaySubscription, GooglePlay.Name }
        });

        //month
        builder.AddProduct(kProductIDSubscriptionM, ProductType.Subscription, new IDs
        {
            { kProductNameAppleSubscriptionM, AppleAppStore.Name },
            { kProductNameGooglePlaySubscriptionM, GooglePlay.Name }
        });

        //year
        builder.AddProduct(kProductIDSubscriptionY, ProductType.Subscription, new IDs
        {
            { kProductNameAppleSubscriptionY, AppleAppStore.Name },
            { kProductNameGooglePlaySubscriptionY, GooglePlay.Name }
        });

        // Initialization is asynchronous. The result arrives in OnInitialized or
        // OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }



    // Subscription 

    //weekly
    private bool IsWSubActive()
    {
        // Syncs the saved VIP state with the weekly receipt. Returns true only when the store
        // reports the subscription as not expired; no receipt or a non-subscription type returns
        // false without touching saved state.
        var introductory_info_dict = m_StoreExtensionProvider.GetExtension<IAppleExtensions>().GetIntroductoryPriceDictionary();

		// The product is looked up by store-specific ID using the general ID. This works only
		// because the Apple and Google names for this subscription equal the general ID.
		Product product_var = m_StoreController.products.WithStoreSpecificID (kProductIDSubscription);

		if (product_var.receipt != null)
        {
			if(product_var.definition.type == ProductType.Subscription){
				// The intro-price JSON is optional. Null is passed when the dictionary is missing
				// or has no entry for this product.
				string intro_json = (introductory_info_dict == null || !introductory_info_dict.ContainsKey(product_var.definition.storeSpecificId)) ? null : introductory_info_dict[product_var.definition.storeSpecificId];
				SubscriptionManager p = new SubscriptionManager(product_var, intro_json);

				SubscriptionInfo info = p.getSubscriptionInfo ();
               

				VipTest.instance.vipText.text = info.isSubscribed ().ToString () + info.isCancelled ().ToString () + info.isExpired ().ToString ();

                // Stored as DateTime ticks and saved before the expiry test, so it is updated even
                // when the plan has expired.
                SaveManager.Instance.state.vipExpireDate = info.getExpireDate().Ticks;
                SaveManager.Instance.UpdateState();

                // Only True and False are handled. Any other Result leaves the VIP flags unchanged
                // and falls through to return false.
                if (info.isExpired () == Result.False) {
                    SaveManager.Instance.state.isServerVIPSub = true;
                    SaveManager.Instance.UpdateState();
                    return true;
                } else if (info.isExpired () == Result.True) {
                    SaveManager.Instance.state.isVIPSub = false;

                    // The equipped item is reset only when leaving a server-confirmed
                    // subscription, so this runs once per expiry rather than on every check.
                    if (SaveManager.Instance.state.isServerVIPSub)
                    {
                        SaveManager.Instance.state.isServerVIPSub = false;
                        ShopHandler.instance.SetShopItemToUse(TrialPlane.instance.defaultItem);
                    }

                    SaveManager.Instance.UpdateState();
                    return false;
                }
			}else{
				return false;
			}

		} else
        {
			return false;
		}
        return false;
    }

    //month
    private bool IsMSubActive()
    {
        // Same as the weekly check, for the monthly product.
        var introductory_info_dict = m_StoreExtensionProvider.GetExtension<IAppleExtensions>().GetIntroductoryPriceDictionary();

        Product product_var = m_StoreController.products.WithStoreSpecificID(kProductIDSubscriptionM);

        if (product_var.receipt != null)
        {
            if (product_var.definition.type == ProductType.Subscription)
            {
                string intro_json = (introductory_info_dict == null || !introductory_info_dict.ContainsKey(product_var.definition.storeSpecificId)) ? null : introductory_info_dict[product_var.definition.storeSpecificId];
                SubscriptionManager p = new SubscriptionManager(product_var, intro_json);

                SubscriptionInfo info = p.getSubscriptionInfo();


                VipTest.instance.vipText.text = "M " + info.isSubscribed().ToString() + info.isCancelled().ToString() + info.isExpired().ToString();

                SaveManager.Instance.state.vipExpireDate = info.getExpireDate().Ticks;
                SaveManager.Instance.UpdateState();

                if (info.isExpired() == Result.False)
                {
                    SaveManager.Instance.state.isServerVIPSub = true;
                    SaveManager.Instance.UpdateState();
                    return true;
                }
                else if (info.isExpired() == Result.True)
                {
                    SaveManager.Instance.state.isVIPSub = false;

                    if (SaveManager.Instance.state.isServerVIPSub)
                    {
                        SaveManager.Instance.state.isServerVIPSub = false;
                        ShopHandler.instance.SetShopItemToUse(TrialPlane.instance.defaultItem);
                    }

                    SaveManager.Instance.UpdateState();
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
        return false;
    }

    //year
    private bool IsYSubActive()
    {
        // Same as the weekly check, for the yearly product.
        var introductory_info_dict = m_StoreExtensionProvider.GetExtension<IAppleExtensions>().GetIntroductoryPriceDictionary();

        Product product_var = m_StoreController.products.WithStoreSpecificID(kProductIDSubscriptionY);

        if (product_var.receipt != null)
        {
            if (product_var.definition.type == ProductType.Subscription)
            {
                string intro_json = (introductory_info_dict == null || !introductory_info_dict.ContainsKey(product_var.definition.storeSpecificId)) ? null : introductory_info_dict[product_var.definition.storeSpecificId];
                SubscriptionManager p = new SubscriptionManager(product_var, intro_json);

                SubscriptionInfo info = p.getSubscriptionInfo();


                VipTest.instance.vipText.text = "Y " + info.isSubscribed().ToString() + info.isCancelled().ToString() + info.isExpired().ToString();

                SaveManager.Instance.state.vipExpireDate = info.getExpireDate().Ticks;
                SaveManager.Instance.UpdateState();

                if (info.isExpired() == Result.False)
                {
                    SaveManager.Instance.state.isServerVIPSub = true;
                    SaveManager.Instance.UpdateState();
                    return true;
                }
                else if (info.isExpired() == Result.True)
                {
                    SaveManager.Instance.state.isVIPSub = false;

                    if (SaveManager.Instance.state.isServerVIPSub)
                    {
                        SaveManager.Instance.state.isServerVIPSub = false;
                        ShopHandler.instance.SetShopItemToUse(TrialPlane.instance.defaultItem);
                    }

                    SaveManager.Instance.UpdateState();
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
        return false;
    }

    public bool IsSubscriptionActive()
    {
        // Before initialization the store references are null, and the per-plan checks would
        // dereference them.
        if (!IsInitialized())
        {
            return false;
        }

        // The || short-circuits, so checks stop at the first active plan in weekly, monthly,
        // yearly order. Each plan that has a receipt overwrites vipExpireDate, so the saved date
        // comes from the last such plan examined. With only the yearly plan bought, all three
        // checks run and the yearly expiry is kept.
        if (IsWSubActive() || IsMSubActive() || IsYSubActive())
        {
            return true;
        }
        return false;
    }

    // Subscription END

    public bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyConsumablePack1()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDConsumablePack1);
    }

    public void BuyConsumablePack2()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDConsumablePack2);
    }

    public void BuyConsumablePack3()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDConsumablePack3);
    }

    public void BuyConsumablePack4()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDConsumablePack4);
    }
    public void BuyConsumablePack5()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDConsumablePack5);
    }
    public void BuyConsumablePack6()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDConsumablePack6);
    }
    public void BuyNonConsumable()
    {
        // Buy the non-consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDNonConsumable);
    }
    public void BuySubscription()
    {
        // Buy the subscription product using its the general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        // Notice how we use the general product identifier in spite of this ID being mapped to
        // custom store-specific identifiers above.
        BuyProductID(kProductIDSubscription);
    }
    
    public void BuySubscriptionM()
    {
        // Buy the subscription product using its the general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        // Notice how we use the general product identifier in spite of this ID being mapped to
        // custom store-specific identifiers above.
        BuyProductID(kProductIDSubscriptionM);
    }

    public void BuySubscriptionY()
    {
        // Buy the subscription product using its the general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        // Notice how we use the general product identifier in spite of this ID being mapped to
        // custom store-specific identifiers above.
        BuyProductID(kProductIDSubscriptionY);
    }

    /// <summary>
    /// Takes the general product ID. A failure here is only logged, so callers learn nothing beyond
    /// a later ProcessPurchase or OnPurchaseFailed.
    /// </summary>
    void BuyProductID(string productId)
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
            // retrying initiailization.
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
            apple.RestoreTransactions((result) => {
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

    public void ClosePopup()
    {
        SoundsManager.instance.PlayMenuButtonSound();
        citsImage.SetActive(false);
        // This compares against the exact text set by OnInitializeFailed, so both strings must
        // change together. Only after a failed connection does closing return to the menu named by
        // previousMenu.
        if (citsImageText.text == "Unable to Connect")
        {
            if (MissionManager.instance.previousMenu == "main")
            {
                GUIManager.instance.ShowMainMenuGUI();
                Plane.instance.gameObject.SetActive(true);
            } else if (MissionManager.instance.previousMenu == "shop")
            {
                GUIManager.instance.ShowShopGUI();

                // Returning to the shop also reactivates its first item.
                var gos = CoinsGUI.instance.shopItemContainer.transform.GetChild(0).gameObject;
                gos.SetActive(true);
            }
            CoinsGUI.instance.Deactivate();
            citsImage.SetActive(true);

        }
    }

    public void onHomeButtonClick()
    {
        SoundsManager.instance.PlayMenuButtonSound();
        citsImage.SetActive(false);
        // previousMenu picks the menu to return to: "main", "shop" or "multi". Any other value
        // reopens no menu.
        if (MissionManager.instance.previousMenu == "main")
        {
            GUIManager.instance.ShowMainMenuGUI();
            Plane.instance.gameObject.SetActive(true);
        }
        else if (MissionManager.instance.previousMenu == "shop")
        {
            GUIManager.instance.ShowShopGUI();
            BuyPowerUps.instance.PlayerPrefsChecker();
            BuyPowerUps.instance.SetPowerUpItems();

            var gos = CoinsGUI.instance.shopItemContainer.transform.GetChild(0).gameObject;
            gos.SetActive(true);
        }
        else if (MissionManager.instance.previousMenu == "multi")
        {
            GUIManager.instance.multiPregame.gameObject.SetActive(true);
            Plane.instance.gameObject.SetActive(true);
        }

        CoinsGUI.instance.Deactivate();
        citsImage.SetActive(true);
        
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");
        // ClosePopup runs before the references are stored. It uses none of them.
        ClosePopup();

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;

        P = new List<Product>();
        foreach (Product product in m_StoreController.products.all)
        {
            P.Add(product);
            Debug.Log("T: " + product.metadata.localizedTitle);
            Debug.Log("D: " + product.metadata.localizedDescription);
            Debug.Log("P: " + product.metadata.localizedPriceString);
        }

        // The P indexes assume products.all keeps the AddProduct order: packs 1 to 6 at 0 to 5,
        // the no-ads item at 6, then the weekly, monthly and yearly subscriptions at 7, 8 and 9.
        // Each Substring takes the leading characters of a localized description as the coin
        // amount to show, so every description must be at least that long or this throws
        // ArgumentOutOfRangeException.
        coinsGUI.SetShopCoinsData(P[0].metadata.localizedDescription.Substring(0,4), P[1].metadata.localizedDescription.Substring(0, 4), P[2].metadata.localizedDescription.Substring(0, 4),
            P[3].metadata.localizedDescription.Substring(0, 5), P[6].metadata.localizedDescription.Substring(0, 6));
        coinsGUI.SetShopCoinsCostData(P[0].metadata.localizedPriceString, P[1].metadata.localizedPriceString, P[2].metadata.localizedPriceString, P[3].metadata.localizedPriceString, P[6].metadata.localizedPriceString);
        // The flag is set before the offer data is filled. OnInitializeFailed clears it.
        SpecialOffer.instance.initialized = true;
        SpecialOffer.instance.SetShopCoinsData(P[4].metadata.localizedDescription.Substring(0, 6), P[5].metadata.localizedDescription.Substring(0, 5));
        SpecialOffer.instance.SetShopCoinsCostData(P[4].metadata.localizedPriceString, P[5].metadata.localizedPriceString);
        SpecialOffer.instance.OnInitialized();

        //Subscription
        Subscription.instance.wCostString = P[7].metadata.localizedPriceString;
        Subscription.instance.mCostString = P[8].metadata.localizedPriceString;
        Subscription.instance.yCostString = P[9].metadata.localizedPriceString;
        Subscription.instance.OnInit();

        VipTest.instance.OnInitialized();
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
        // ClosePopup keys on this exact text.
        citsImageText.text = "Unable to Connect";
        citsImageOkBtn.gameObject.SetActive(true);
        citsImage.gameObject.SetActive(true);
        SpecialOffer.instance.initialized = false;
    }


    /// <summary>
    /// Grants the purchased product by ordinal, case-sensitive ID match. It reads P, which is
    /// filled by OnInitialized. It always returns Complete, even for unknown IDs, so the store
    /// treats each delivered purchase as finished once the grant below has run.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

        if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumablePack1, StringComparison.Ordinal))
        {
            // The coin amount is parsed from the start of the pack's localized description, using
            // the same width OnInitialized uses for display, so the shop text and the granted
            // amount agree. A description "2500 coins" read with width 5 gives "2500 ", which
            // Int32.Parse accepts as 2500. A prefix with a non-digit such as "500 c" throws
            // FormatException.
            ScoreHandler.instance.increaseSpecialPoints(Int32.Parse(P[0].metadata.localizedDescription.Substring(0, 4)));
            // Every coin pack also turns ads off, just like the no-ads product.
            PlayerPrefs.SetString("AdsDisabled", "true");
            PlayerPrefs.Save();

            GameObject go = GameObject.Find("GameManager");
            go.GetComponent<GameManager>().UpdateAdsCheck();
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumablePack2, StringComparison.Ordinal))
        {
            ScoreHandler.instance.increaseSpecialPoints(Int32.Parse(P[1].metadata.localizedDescription.Substring(0, 4)));
            PlayerPrefs.SetString("AdsDisabled", "true");
            PlayerPrefs.Save();

            GameObject go = GameObject.Find("GameManager");
            go.GetComponent<GameManager>().UpdateAdsCheck();
        }
        else
        if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumablePack3, StringComparison.Ordinal))
        {
            ScoreHandler.instance.increaseSpecialPoints(Int32.Parse(P[2].metadata.localizedDescription.Substring(0, 4)));
            PlayerPrefs.SetString("AdsDisabled", "true");
            PlayerPrefs.Save();

            GameObject go = GameObject.Find("GameManager");
            go.GetComponent<GameManager>().UpdateAdsCheck();
        }
        else
        if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumablePack4, StringComparison.Ordinal))
        {
            ScoreHandler.instance.increaseSpecialPoints(Int32.Parse(P[3].metadata.localizedDescription.Substring(0, 5)));
            PlayerPrefs.SetString("AdsDisabled", "true");
            PlayerPrefs.Save();

            GameObject go = GameObject.Find("GameManager");
            go.GetComponent<GameManager>().UpdateAdsCheck();
        }
        else
        if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumablePack5, StringComparison.Ordinal))
        {
            ScoreHandler.instance.increaseSpecialPoints(Int32.Parse(P[4].metadata.localizedDescription.Substring(0, 6)));
            PlayerPrefs.SetString("AdsDisabled", "true");
            PlayerPrefs.Save();

            GameObject go = GameObject.Find("GameManager");
            go.GetComponent<GameManager>().UpdateAdsCheck();
        }
        else
        if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumablePack6, StringComparison.Ordinal))
        {
            ScoreHandler.instance.increaseSpecialPoints(Int32.Parse(P[5].metadata.localizedDescription.Substring(0, 5)));
            PlayerPrefs.SetString("AdsDisabled", "true");
            PlayerPrefs.Save();

            GameObject go = GameObject.Find("GameManager");
            go.GetComponent<GameManager>().UpdateAdsCheck();
        }
        // Or ... a non-consumable product has been purchased by this user.
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable, StringComparison.Ordinal))
        {
            PlayerPrefs.SetString("AdsDisabled", "true");
            PlayerPrefs.Save();

            GameObject go = GameObject.Find("GameManager");
            go.GetComponent<GameManager>().UpdateAdsCheck();
            Debug.Log("Purchased No Ads - PurchaseProcessingResult()");
        }
        // Or ... a subscription product has been purchased by this user.
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDSubscription, StringComparison.Ordinal))
        {

            // Called only for its side effects, which refresh vipExpireDate and isServerVIPSub
            // from the receipts. Its result is ignored, and both VIP flags are set true right
            // after either way.
            IsSubscriptionActive();
            SaveManager.Instance.state.isVIPSub = true;
            SaveManager.Instance.state.isServerVIPSub = true;
            SaveManager.Instance.UpdateState();

            PlanesSelectorMenu.instance.CheckStatus();
            VipTest.instance.OnInitialized();
            Subscription.instance.subPanel.SetActive(false);
            MainMenuGUI.instance.NoAds();

            Debug.Log("BOUGHT WEEKLY SUBSCRIPTION");
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDSubscriptionM, StringComparison.Ordinal))
        {

            IsSubscriptionActive();

            SaveManager.Instance.state.isVIPSub = true;
            SaveManager.Instance.state.isServerVIPSub = true;
            SaveManager.Instance.UpdateState();

            PlanesSelectorMenu.instance.CheckStatus();
            VipTest.instance.OnInitialized();
            Subscription.instance.subPanel.SetActive(false);
            MainMenuGUI.instance.NoAds();
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDSubscriptionY, StringComparison.Ordinal))
        {

            IsSubscriptionActive();
            SaveManager.Instance.state.isVIPSub = true;
            SaveManager.Instance.state.isServerVIPSub = true;
            SaveManager.Instance.UpdateState();

            PlanesSelectorMenu.instance.CheckStatus();
            VipTest.instance.OnInitialized();
            Subscription.instance.subPanel.SetActive(false);
            MainMenuGUI.instance.NoAds();
        }
        // Or ... an unknown product has been purchased by this user.
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }


    /// <summary>
    /// Only logs. No popup or state change follows a failed purchase.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.storeSpecificId, failureReason));
    }
}
