/*
 * Sells and restores a single non-consumable "unlock all" product through Unity IAP and unlocks
 * the app's scenes once a purchase is confirmed. Start checks connectivity and begins store
 * initialization, and the store then answers through the IStoreListener callbacks, which update
 * the price label, buttons, waiting spinner and error texts held by this component and by
 * Camera_Script. ProcessPurchase validates the receipt, persists the unlock in SecurePlayerPrefs
 * and calls Camera_Script.unlockAllScenes. The controller and extension provider are static, so
 * every instance shares one initialized store.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security; // Needed for receipt validation (optional, but good practice)

[Serializable]
public class InApp_Script : MonoBehaviour, IStoreListener
{
    public Camera_Script Camera_Script;
    public Text inAppTitleText;
    public Text inAppDescriptionText;
    public Text inAppPriceText;
    public GameObject inAppErrorText;
    public GameObject inAppErrorInAppDisabledText;
    public GameObject inAppUnlockAllButton;
    public GameObject inAppRestoreButton;

    /// <summary>
    /// Set only in OnInitialized; IsInitialized needs both this and the extension provider to be
    /// non-null.
    /// </summary>
    [NonSerialized] public static IStoreController m_StoreController;
    [NonSerialized] private static IExtensionProvider m_StoreExtensionProvider;
    /// <summary>
    /// Common product id used in code and in ProcessPurchase; the three names below are the
    /// per-store ids that map to it.
    /// </summary>
    [NonSerialized] public static string product1Id = "MuscularSystemUnlockAllScenes";
    [NonSerialized] private static string product1NameAppleIOS = "com.norlarel.muscularsystemlite.unlockall_iOS";
    [NonSerialized] private static string product1NameAppleOSX = "com.norlarel.muscularsystemlite.unlockall_OSX";
    [NonSerialized] private static string product1NameGooglePlay = "com.norlarel.muscularsystemlite.unlockall_android";

	IEnumerator Start ()
	{
		bool detection = true;

		Debug.Log("start");

		// Waits for the connectivity coroutine to finish so internetConnection holds its fresh
		// result before it is read.
		yield return StartCoroutine(Camera_Script.checkInternet());
		if (Camera_Script.internetConnection == detection)
		{
			// Initialization is skipped once the unlock key is stored, or if an earlier instance
			// already filled the shared controller.
			if (!SecurePlayerPrefs.HasKey(Camera_Script.inAppProduct1PlayerPrefKey) && m_StoreController == null)
				InitializePurchasing();
		}
	}

    public void InitializePurchasing()
    {
		var init = this;

        // When the store is ready only the buy button is shown; otherwise the spinner runs until
        // OnInitialized or OnInitializeFailed answers the asynchronous Initialize call.
        if (init.IsInitialized())
        {
			Debug.Log("IsInitialized");
			inAppUnlockAllButton.SetActive(true);
		}
		else
		{
			Camera_Script.inAppWaitingRawImage.SetActive(true);
			((Animator)Camera_Script.inAppWaitingRawImage.GetComponent(typeof(Animator))).Play("Loading Ring Rotation", -1, 0f);

			Debug.Log("Initializing");

			var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			IDs ids = new IDs();
			ids.Add(product1NameAppleIOS, "AppleAppStore");
			ids.Add(product1NameAppleOSX, "MacAppStore");
			ids.Add(product1NameGooglePlay, GooglePlay.Name);
			// Registered as NonConsumable so the store keeps ownership, which lets
			// RestorePurchases bring it back.
			builder.AddProduct(product1Id, ProductType.NonConsumable, ids);
			UnityPurchasing.Initialize(this, builder);
		}
	}

    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyUnlockAll()
    {
		// Buttons are hidden and the spinner started before the asynchronous purchase;
		// ProcessPurchase or OnPurchaseFailed later decides what the UI shows.
		inAppUnlockAllButton.SetActive(false);
		inAppRestoreButton.SetActive(false);
		Camera_Script.inAppWaitingRawImage.SetActive(true);
		((Animator)Camera_Script.inAppWaitingRawImage.GetComponent(typeof(Animator))).Play("Loading Ring Rotation", -1, 0f);

		BuyProductID(product1Id);
	}

	public void BuyProductID(string productId)
    {
		var buy = this;
		
		if (buy.IsInitialized())
        {
            Product productToBuy = m_StoreController.products.WithID(productId);
            if (productToBuy != null && productToBuy.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", productToBuy.definition.id));
                m_StoreController.InitiatePurchase(productToBuy);
			}
			else
			{
				Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
            
			// Replaces the spinner with a generic error message because there is no store to buy
			// from.
			Camera_Script.inAppWaitingRawImage.SetActive(false);
			inAppErrorText.SetActive(true);
			((Text)inAppErrorText.GetComponent(typeof(Text))).text = "Sorry, something gone wrong!\nPlease try again later";
		}
	}

    public void RestorePurchases()
    {
		// When the store is not ready this only starts initialization and returns, so the user has
		// to press restore again after OnInitialized.
		if (!IsInitialized())
		{
			InitializePurchasing();

			Debug.Log("RestorePurchases FAIL. Not initialized.");
			return;
		}

		// Restore runs only on iPhone and macOS players; on other platforms it only logs.
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
			Debug.Log("RestorePurchases started ...");
            // Fetch the Apple store-specific subsystem.
			
			inAppUnlockAllButton.SetActive(false);
			inAppRestoreButton.SetActive(false);
			Camera_Script.inAppWaitingRawImage.SetActive(true);
			((Animator)Camera_Script.inAppWaitingRawImage.GetComponent(typeof(Animator))).Play("Loading Ring Rotation", -1, 0f);

			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
			// Restored transactions arrive through ProcessPurchase, which does the unlock; the
			// callback only resets the UI when the restore request itself fails.
			apple.RestoreTransactions((result) =>
			{
				Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
				if (!result)
				{
					Camera_Script.inAppWaitingRawImage.SetActive(false);
					inAppUnlockAllButton.SetActive(true);
					inAppRestoreButton.SetActive(true);				
				}
			});
		}
		else
		{
			Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
		}
	}

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");

        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
		
		// The label is written once per product, so with the single product registered here it
		// shows that product's localized price.
		foreach (var item in controller.products.all)
        {
			((Text)inAppPriceText.GetComponent(typeof(Text))).text = item.metadata.localizedPriceString;
			Camera_Script.inAppWaitingRawImage.SetActive(false);
			inAppUnlockAllButton.SetActive(true);
		}
	}

    /// <summary>
    /// Hides the spinner and asks the user to check the connection; no retry is scheduled here.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
		Camera_Script.inAppWaitingRawImage.SetActive(false);
		inAppErrorText.SetActive(true);
		((Text)inAppErrorText.GetComponent(typeof(Text))).text = "Sorry, something gone wrong!\nPlease check your internet connection and try again";
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		bool detection = true;

		// Compared ordinally against the common id, not a store-specific id.
		if (String.Equals(args.purchasedProduct.definition.id, product1Id, StringComparison.Ordinal))
		{
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

			Product product = null;
			product = args.purchasedProduct;

			bool validPurchase = true;
			#region Receipt validation

			// The validator checks the receipt signature against the generated Google Play and
			// Apple tangle data and the app's bundle identifier, and throws when it does not
			// match.
			var validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.bundleIdentifier);
			string receiptContentProductID = null;
			try
			{
				var result = validator.Validate(args.purchasedProduct.receipt);
				// For informational purposes, we list the receipt(s)
				Debug.Log("Receipt is valid. Contents:");
				// If the receipt holds several entries, only the last entry's productID is kept
				// for the check below.
				foreach (IPurchaseReceipt productReceipt in result)
				{
					Debug.Log(productReceipt.productID);
					Debug.Log(productReceipt.purchaseDate);
					Debug.Log(productReceipt.transactionID);
					receiptContentProductID = productReceipt.productID;
				}
			}
			catch (Exception except)
			{
				Debug.LogWarning("IAPSecurityException except: " + except);
				Debug.Log("Invalid receipt, not unlocking content");
				// After an exception receiptContentProductID stays null, so the id comparison
				// below also sets validPurchase to false.
				validPurchase = false;
				inAppUnlockAllButton.SetActive(false);
				inAppRestoreButton.SetActive(false);
				Camera_Script.inAppWaitingRawImage.SetActive(false);
				inAppErrorText.SetActive(true);
				((Text)inAppErrorText.GetComponent(typeof(Text))).text = "Sorry, something gone wrong!\nInvalid receipt";
			}

			string product1Name = null;
			product1Name = product1NameGooglePlay;

			Debug.Log("product1Name: " + product1Name);
			// This comparison overwrites validPurchase, so the unlock depends on it and not on the
			// earlier assignment.
			if (receiptContentProductID == product1Name)
			{
				validPurchase = true;
				Debug.Log("Validadation OK, Receipt ID correspond to Product ID");
			}
			else
			{
				validPurchase = false;
				Debug.Log("Validadation ERROR, Receipt ID NOT correspond to Product ID!");
			}
			#endregion
			if (validPurchase == detection)
			{
				// The key is written only once, so a repeated delivery or restore of the same
				// purchase leaves the stored value as it is but still unlocks the scenes.
				if (!SecurePlayerPrefs.HasKey(Camera_Script.inAppProduct1PlayerPrefKey))
				{
					SecurePlayerPrefs.SetString(Camera_Script.inAppProduct1PlayerPrefKey, Camera_Script.inAppProduct1PlayerPrefValue, Camera_Script.inAppProduct1Password);
					PlayerPrefs.Save();
				}
				Camera_Script.unlockAllScenes();
			}
		}
		else
		{
			Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
		}

		// Complete is returned on every path, so the store treats the transaction as finished even
		// when validation failed.
		return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(UnityEngine.Purchasing.Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));

		// PurchasingUnavailable shows the dedicated disabled-purchases text, a user cancel
		// restores only the buy button, and any other reason shows the generic error with both
		// buttons hidden.
		if (failureReason == PurchaseFailureReason.PurchasingUnavailable)
		{
			inAppUnlockAllButton.SetActive(false);
			inAppRestoreButton.SetActive(false);
			Camera_Script.inAppWaitingRawImage.SetActive(false);
			inAppErrorInAppDisabledText.SetActive(true);
			((Text)inAppErrorInAppDisabledText.GetComponent(typeof(Text))).text = "Sorry, something gone wrong!\nIn-App purchases could be disabled in device settings";
		}
		else if (failureReason == PurchaseFailureReason.UserCancelled)
        {
			Camera_Script.inAppWaitingRawImage.SetActive(false);
			inAppUnlockAllButton.SetActive(true);
		}
		else
        {
			inAppUnlockAllButton.SetActive(false);
			inAppRestoreButton.SetActive(false);
			Camera_Script.inAppWaitingRawImage.SetActive(false);
			inAppErrorText.SetActive(true);
			((Text)inAppErrorText.GetComponent(typeof(Text))).text = "Sorry, something gone wrong!\nPlease try again later";
		}
	}
}
