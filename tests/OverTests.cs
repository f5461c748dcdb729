/*
 * Checks the game-over screen's three buttons and the shop's purchase paths. Each test sets
 * Advertisement.result before clicking, because Play resets it to Finished for every test. The
 * purchase tests rely on the stub store, which declines unless UnityPurchasing.approvesPurchases
 * is set. Printed keeps growing for the whole test, so any check for ad output covers everything
 * since the test began.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

public class OverTests : Play
{
    void GameOver()
    {
        // Tap at 1.3x with a single life: after 10 seconds the clock runs out and the last life
        // goes, which opens _Over.
        Load("Tap", 1.3f, 1);
        Do("wait 10");
        Assert.Equal("_Over", Scene);
    }

    [Theory]
    [InlineData(ShowResult.Finished, "Tap", "ad rewardedVideo: Finished")]
    [InlineData(ShowResult.Skipped, "_Over", "Skipped the Ad")]
    [InlineData(ShowResult.Failed, "_Over", "Failed to launch the ad")]
    public void ContinueGivesOneLifeForAFinishedAd(ShowResult result, string scene, string log)
    {
        GameOver();
        Advertisement.result = result;
        Do("click Continue");
        Assert.Equal(scene, Scene);
        Assert.Contains(log, Printed);
        // Only a finished ad continues. For example, Finished leads back to Tap with 1 life, while
        // Skipped or Failed stay on _Over with 0 lives.
        Assert.Equal(scene == "Tap" ? 1 : 0, Initializer.lives);
    }

    [Theory]
    [InlineData(ShowResult.Finished)]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void RetryStartsOverAfterTheAdWhateverItsResult(ShowResult result)
    {
        GameOver();
        Advertisement.result = result;
        Do("click Retry");
        Assert.Contains("ad video: " + result, Printed);
        Assert.Equal("Tap", Scene);
        Assert.Equal(5, Initializer.lives);
        Assert.Equal(1f, Initializer.diff_mult);
        // The play time restarts with the new game, so only a little time may have been counted
        // since the reload.
        Assert.True(Initializer.time_played < 0.05f);
    }

    [Theory]
    [InlineData(ShowResult.Finished)]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void MenuOpensTheMenuAfterTheAd(ShowResult result)
    {
        GameOver();
        Advertisement.result = result;
        Do("click Menu");
        Assert.Contains("ad video: " + result, Printed);
        Assert.Equal("_Menu", Scene);
    }

    [Fact]
    public void BuyIsUnpaidSoAdsStay()
    {
        Do("click Shop", "click Buy");
        // The stub declines because Play cleared approvesPurchases, so the shop must leave the
        // flag at 0.
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'noads', PurchaseFailureReason: PaymentDeclined", Printed);
        Assert.Equal(0, PlayerPrefs.GetInt("purchased_ads"));
        GameOver();
        Do("click Retry");
        Assert.Contains("ad video", Printed);
    }

    [Fact]
    public void AnApprovedPurchaseRemovesTheAdsAlsoAfterARestart()
    {
        // Set after Play's constructor has run, so the stub store calls ProcessPurchase instead of
        // OnPurchaseFailed.
        UnityPurchasing.approvesPurchases = true;
        Do("click Shop", "click Buy", "click Back");
        Assert.Contains("removed ads", Printed);
        Assert.Equal("_Menu", Scene);
        // A new Host restarts the example without Play's resets, so the removal must outlast the
        // restart to keep the ads away.
        host = new Host();
        GameOver();
        Do("click Retry");
        Assert.Equal("Tap", Scene);
        GameOver();
        Do("click Menu");
        Assert.Equal("_Menu", Scene);
        // Checks all output from the whole test, including both game overs, so no ad played at any
        // point.
        Assert.DoesNotContain("ad video", Printed);
    }

    [Fact]
    public void RestoreIsOnlyAskedForOnApplePlatforms()
    {
        Do("click Shop", "click Restore");
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = Android", Printed);
        // Application.platform is a plain field here, so the next Restore takes the Apple path
        // through the stub's RestoreTransactions.
        Application.platform = RuntimePlatform.IPhonePlayer;
        Do("click Restore");
        Assert.Contains("RestorePurchases continuing: True", Printed);
    }

    [Fact]
    public void NothingIsBoughtOrRestoredBeforeTheStoreIsInitialized()
    {
        // A Purchaser created directly, outside the shop, whose two requests must both stop at its
        // not-initialized check.
        var purchaser = new GameObject("Purchaser").AddComponent<Purchaser>();
        purchaser.BuyNoAds();
        purchaser.RestorePurchases();
        Assert.Contains("BuyProductID FAIL. Not initialized.", Printed);
        Assert.Contains("RestorePurchases FAIL. Not initialized.", Printed);
    }

    [Fact]
    public void AnUnknownProductIsNotTakenForNoAds()
    {
        Do("click Shop");
        // Opening the shop makes Purchaser.Instance available; the product is then handed straight
        // to ProcessPurchase, bypassing the store.
        Purchaser.Instance.ProcessPurchase(new PurchaseEventArgs(new Product("coins")));
        Assert.Contains("ProcessPurchase: FAIL. Unrecognized product: 'coins'", Printed);
        Assert.Equal(0, PlayerPrefs.GetInt("purchased_ads"));
    }
}
