using Heyzap;
using UnityEngine;

public class AdsManager : MonoBehaviour {

    // Private String
    private string _androidApiKey = "YOUR_ANDROID_API_KEY";

    // Public static
    public static AdsManager Instance;

    void Awake()
    {
        // The last instance to wake becomes Instance; there is no duplicate check.
        Instance = this;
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
        // Falls back to an interstitial when no video is ready.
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
        // Starts the SDK again before opening its mediation test suite.
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        HeyzapAds.ShowMediationTestSuite();
    }
}
