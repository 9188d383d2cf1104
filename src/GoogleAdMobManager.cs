/*
 * Ad controller that survives scene loads. Start builds a bottom banner, loads it and shows it,
 * then loads an interstitial. ShowInterstitial shows the interstitial only after it has loaded.
 * AdsClear destroys whichever ads exist. Both requests mark the simulator and one device ID as
 * test devices, and both ads use the same ad unit string.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class GoogleAdMobManager : MonoBehaviour {

    static GoogleAdMobManager returnGoogleAdMobManager;

    private BannerView bannerView;
    private InterstitialAd interstitial;
    private AdRequest request;

    string MyTestDeviceID = "YOUR_TEST_DEVICE_ID";
    string NinjaJumperAdsID = "YOUR_AD_UNIT_ID";

    public static GoogleAdMobManager instance
    {
        get
        {
            return returnGoogleAdMobManager;
        }
    }

    private void Awake()
    {
        returnGoogleAdMobManager = this;
        // A copy created in a later scene would also run Awake and replace the shared instance.
        DontDestroyOnLoad(transform.gameObject);
    }

    // Use this for initialization
    void Start () {
        RequestBanner();

        // ShowBanner and HideBanner do not check for null, so they depend on RequestBanner having
        // run here first.
        ShowBanner();

        RequestInterstitial();
    }

    public void ShowBanner()
    {
        bannerView.Show();
    }

    public void HideBanner()
    {
        bannerView.Hide();
    }

    public void ShowInterstitial()
    {
        // Loading is asynchronous, so a call made before the ad has arrived does nothing.
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    public void AdsClear()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
        if(interstitial != null)
        {
            interstitial.Destroy();
        }
    }

    private void RequestBanner()
    {
        string adUnitId = NinjaJumperAdsID;

        //Ad banner
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

        //Test
        request = new AdRequest.Builder()
             .AddTestDevice(AdRequest.TestDeviceSimulator)       // Simulator.
             .AddTestDevice(MyTestDeviceID)
             .Build();

        bannerView.LoadAd(request);     
    }

    private void RequestInterstitial()
    {
        string adUnitId = NinjaJumperAdsID;

        // A new InterstitialAd is created for this request; AdsClear destroys it.
        interstitial = new InterstitialAd(adUnitId);

        AdRequest request = new AdRequest.Builder()
            // Add a test device to show Test Ads
            .AddTestDevice(AdRequest.TestDeviceSimulator)
            .AddTestDevice(MyTestDeviceID)
            .Build();

        interstitial.LoadAd(request);
    }
}
