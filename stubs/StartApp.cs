// Stand-in for the StartApp ad SDK: not the SDK, only the calls that StartAppAPI makes. It keeps its
// banners and interstitial in memory and prints what the device would show.
using System;
using System.Collections.Generic;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public enum BannerType { AUTOMATIC }

        public enum BannerPosition { TOP, BOTTOM }

        static readonly HashSet<BannerPosition> banners = new HashSet<BannerPosition>();
        static bool interstitialLoaded;

        public static void init()
        {
            Console.WriteLine("StartApp: SDK started");
        }

        public static void addBanner(BannerType type, BannerPosition position)
        {
            banners.Add(position);
            Console.WriteLine("StartApp: " + type + " banner shown at " + position);
        }

        public static void removeBanner(BannerPosition position)
        {
            if (banners.Remove(position))
            {
                Console.WriteLine("StartApp: banner removed from " + position);
            }
        }

        public static void loadAd()
        {
            interstitialLoaded = true;
            Console.WriteLine("StartApp: interstitial loaded");
        }

        /// <summary>
        /// Shows the loaded interstitial; with none loaded nothing is shown.
        /// </summary>
        public static void showAd()
        {
            if (!interstitialLoaded) { return; }
            interstitialLoaded = false;
            Console.WriteLine("StartApp: interstitial shown");
        }

        public static void showSplash()
        {
            Console.WriteLine("StartApp: splash ad shown");
        }

        public static void disableReturnAds()
        {
            Console.WriteLine("StartApp: return ads disabled");
        }
    }
}

namespace StartAppWrapperiOS
{
    public enum BannerPosition { TOP, BOTTOM }

    public class STABannerProperties
    {
        public string delegateName;
    }
}
