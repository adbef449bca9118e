// Stand-in for the Heyzap ads SDK: no ad network is reached. Fetch makes an ad of that kind ready,
// Show shows (prints) a ready ad and uses it up, and shows nothing when none is ready.
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        /// <summary>The publisher id the SDK was last started with.</summary>
        public static string PublisherId { get; private set; }

        public static void Start(string publisherId, int options)
        {
            PublisherId = publisherId;
            Console.WriteLine("Heyzap started for " + publisherId);
        }

        public static void ShowMediationTestSuite() { Console.WriteLine("Heyzap mediation test suite"); }
    }

    public static class HZInterstitialAd
    {
        static bool ready;

        public static void Fetch() { ready = true; }

        public static void Show()
        {
            if (ready)
                Console.WriteLine("Heyzap shows an interstitial ad");
            ready = false;
        }
    }

    public static class HZVideoAd
    {
        static bool ready;

        public static void Fetch() { ready = true; }

        public static bool IsAvailable() { return ready; }

        public static void Show()
        {
            if (ready)
                Console.WriteLine("Heyzap shows a video ad");
            ready = false;
        }
    }
}
