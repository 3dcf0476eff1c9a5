using System.Linq;
using System.Text.RegularExpressions;
using OnePF;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests : Scene
{
    static readonly string[] removable = { "ADS Button", "Admob", "AdmobInterstitial", "ChartBoostInterstitial" };

    static MyIABButton AdsScene()
    {
        var button = Add<MyIABButton>("ADS Button");
        button.clickSound = button.gameObject.AddComponent<AudioSource>();
        // "ADS Button" is skipped because the Add call above has already made it.
        foreach (var name in removable.Skip(1)) new GameObject(name);
        Add<MyRemoveAdsController>("RemoveAdsController");
        Engine.Step();
        return button;
    }

    [Fact]
    public void UnpaidPurchaseKeepsTheAds()
    {
        var button = AdsScene();
        button.BuyRemoveADS();
        Assert.True(button.clickSound.isPlaying);
        Assert.Contains("billingSupportedEvent", log.ToString());
        Assert.Contains("purchaseFailedEvent: unpaid", log.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveADS"));
        Assert.All(removable, name => Assert.NotNull(GameObject.Find(name)));
    }

    [Fact]
    public void PaidPurchaseSavesTheChoiceAndRemovesTheAds()
    {
        // Scene's constructor resets pays to false before each test, so only this test is paid.
        OpenIAB.pays = true;
        AdsScene().BuyRemoveADS();
        Assert.Contains("purchaseSucceededEvent: Purchase of removead", log.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveADS"));
        Assert.All(removable, name => Assert.Null(GameObject.Find(name)));
    }

    [Fact]
    public void SavedChoiceRemovesTheAdsWhenTheControllerWakes()
    {
        // Set before AdsScene so the choice is already saved when the controller wakes.
        PlayerPrefs.SetInt("RemoveADS", 1);
        AdsScene();
        Assert.All(removable, name => Assert.Null(GameObject.Find(name)));
    }

    [Fact]
    public void BillingEventsReachTheButtonOnceAndOnlyWhileItLives()
    {
        var button = AdsScene();
        button.BuyRemoveADS();
        // Exactly one failure line means the button's handler is attached once, not once per wake
        // or enable.
        Assert.Single(Regex.Matches(log.ToString(), "purchaseFailedEvent"));
        Object.Destroy(button.gameObject);
        // Destroy runs OnDisable, and after it every OpenIABEventManager event field is expected
        // to be null again.
        Assert.All(typeof(OpenIABEventManager).GetFields(), field => Assert.Null(field.GetValue(null)));
    }

    [Fact]
    public void UnityAdsInitializeInTestModeAndShowTheDefaultPlacement()
    {
        var ads = Add<TestMyUnityADS>("UnityAds");
        Engine.Step();
        Assert.Equal("YOUR_UNITY_ADS_GAME_ID", Advertisement.gameId);
        Assert.True(Advertisement.testMode);
        ads.ShowUnityADS();
        Assert.Contains("Unity Ads: default placement, Finished", log.ToString());
    }

    [Fact]
    public void UnityAdsAreNotInitializedWhereUnsupported()
    {
        // Scene sets isSupported back to true before the next test.
        Advertisement.isSupported = false;
        Add<TestMyUnityADS>("UnityAds");
        Engine.Step();
        Assert.Null(Advertisement.gameId);
        Assert.Contains("Platform not supported", log.ToString());
    }
}
