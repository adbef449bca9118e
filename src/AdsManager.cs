/*
 * Wraps the Heyzap ad SDK in one object that survives scene loads. Start launches the SDK, the
 * Load methods fetch ads, and the Show methods display them, so each show expects an earlier fetch
 * of the same kind.
 */
using Heyzap;
using UnityEngine;

public class AdsManager : MonoBehaviour {

    // Private String
    private string _androidApiKey = "YOUR_ANDROID_API_KEY";

    // Public static
    public static AdsManager Instance;

    void Awake()
    {
        // The first instance to wake becomes Instance; a later copy is destroyed before it starts.
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
	void Start () {

        DontDestroyOnLoad(transform.gameObject);
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
    }

    void HideBanner()
    {

    }

    public void LoadInstertitialsAds()
    {
        HZInterstitialAd.Fetch();
    }

    public void ShowInstertitialsAds()
    {
        HZInterstitialAd.Show();
    }

    public void LoadVideoAds()
    {
        HZVideoAd.Fetch();
    }

    public void ShowVideoAds()
    {
        // When no video is ready, an interstitial is shown instead, and that also needs an earlier
        // interstitial fetch.
        if (HZVideoAd.IsAvailable()) {
            HZVideoAd.Show();
        }
        else
        {
            HZInterstitialAd.Show();
        }
    }
    public void LoadAllAds()
    {
        HZVideoAd.Fetch();
        HZInterstitialAd.Fetch();
    }

    public void ShowAdsPanel()
    {
        // Starts the SDK again with the same flags before opening the mediation test suite.
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        HeyzapAds.ShowMediationTestSuite();
    }
}
