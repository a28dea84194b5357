/*
 * Exercises the in-app store end to end through the App and Host test helpers. Each test starts
 * the app, runs scripted commands such as calling storeInApp, and checks what is shown, the scene
 * list and the stored prefs. An Internet scope simulates the connection, and StandInStore.Pays
 * decides whether a purchase goes through. Persistence is checked by starting the app again with
 * the same prefs string from App.NewPrefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// The connection check, the purchase and its receipt, and the flag kept through SecurePlayerPrefs.
public class StoreTests
{
    [Fact]
    public void WithNoConnectionTheStoreSaysSo()
    {
        // Without an Internet scope the connection check runs out, so the offline text appears and
        // the buy button stays hidden.
        App.Start().Run("call storeInApp", App.WaitOutTheConnectionCheck);
        Assert.True(App.Shown("inAppNoInternetText"));
        Assert.Equal("No internet connection", App.Text("inAppNoInternetText"));
        Assert.False(App.Shown("inAppUnlockAllButton"));
    }

    [Fact]
    public void APaidPurchaseStoresTheFlagAndUnlocksEverySceneForGood()
    {
        string prefs = App.NewPrefs();
        Host host;
        // Only startup and the purchase run inside the Internet scope; the asserts after it need
        // no connection.
        using (new Internet())
        {
            host = App.Start(prefs, RuntimePlatform.Android).Run("call storeInApp", App.WaitOutTheConnectionCheck);
            StandInStore.Pays = true;
            host.Run("call BuyUnlockAll");
        }
        Assert.Equal("scenes: Skull, Head Muscles, Cranial Nerves", host.Scenes().Trim());
        Assert.False(App.Obj("storeButton").activeSelf);
        Assert.False(App.Shown("inAppCanvas"));
        // The flag must not be readable as plain text in PlayerPrefs, only through
        // SecurePlayerPrefs.
        Assert.NotEqual("unlockScenes", PlayerPrefs.GetString("product1"));
        // Restarting with the same prefs shows the unlock survives without a connection or a new
        // purchase.
        host = App.Start(prefs);
        Assert.Equal("scenes: Skull, Head Muscles, Cranial Nerves", host.Scenes().Trim());
        host.Open("Cranial Nerves");
        Assert.True(App.Shown("Ner_M201"));
    }

    [Fact]
    public void AFlagStoredWithAnotherPasswordUnlocksNothing()
    {
        string prefs = App.NewPrefs();
        App.Start(prefs);
        // A flag written under a different password must leave every scene locked on the next
        // start.
        SecurePlayerPrefs.SetString("product1", "unlockScenes", "another password");
        Assert.Equal("scenes: Skull, Head Muscles, Cranial Nerves [locked]", App.Start(prefs).Scenes().Trim());
    }

    [Fact]
    public void ATamperedReceiptIsRefused()
    {
        Host host;
        using (new Internet())
            host = App.Start(null, RuntimePlatform.Android).Run("call storeInApp", App.WaitOutTheConnectionCheck);
        Product product = InApp_Script.m_StoreController.products.WithID(InApp_Script.product1Id);
        // The receipt keeps the store, bundle and product id but carries a signature field that
        // fails validation.
        product.receipt = string.Join("|", "GooglePlay", Application.bundleIdentifier, product.definition.storeSpecificId, "1", "0", "c2lnbmVk");
        host.InApp.ProcessPurchase(new PurchaseEventArgs(product));
        Assert.Equal("Sorry, something gone wrong!\nInvalid receipt", App.Text("inAppErrorText"));
        Assert.False(SecurePlayerPrefs.HasKey("product1"));
        // Closing the banner and choosing region 1 shows the scenes are still locked.
        Assert.Contains("[locked]", host.Run("call closeInAppBanner", "call chooseRegion 1").Scenes());
    }

    [Fact]
    public void RestoringOffApplePlatformsOnlyLogsAndOnAppleWithNothingBoughtGivesTheButtonsBack()
    {
        Host host;
        using (new Internet())
            host = App.Start().Run("call storeInApp", App.WaitOutTheConnectionCheck, "show", "call RestorePurchases");
        Assert.Contains("log RestorePurchases FAIL. Not supported on this platform. Current = LinuxPlayer", host.Show());
        using (new Internet())
            host = App.Start(null, RuntimePlatform.IPhonePlayer).Run("call storeInApp", App.WaitOutTheConnectionCheck, "call RestorePurchases");
        Assert.True(App.Shown("inAppUnlockAllButton") && App.Shown("inAppRestoreButton") && !App.Shown("inAppWaitingRawImage"));
        Assert.Contains("log RestorePurchases continuing: False. If no further messages, no purchases available to restore.", host.Show());
    }
}
