// Stand-in for the StartApp ad SDK: no ads are fetched; each call prints what it does.
using System;

namespace StartApp
{
    public static class StartAppWrapper
    {
        static bool adLoaded;

        public static void init()
        {
            Console.WriteLine("startapp: init");
        }

        public static void loadAd()
        {
            adLoaded = true;
            Console.WriteLine("startapp: interstitial loaded");
        }

        /// <summary>
        /// Shows the interstitial that was loaded, once.
        /// </summary>
        public static void showAd()
        {
            Console.WriteLine(adLoaded ? "startapp: interstitial shown" : "startapp: no interstitial loaded");
            adLoaded = false;
        }

        /// <summary>
        /// Shows no ad, and declines, so the caller handles the back key itself.
        /// </summary>
        public static bool onBackPressed(string gameObjectName)
        {
            Console.WriteLine("startapp: back pressed on " + gameObjectName);
            return false;
        }

        public static void addBanner()
        {
            Console.WriteLine("startapp: banner shown");
        }

        public static void removeBanner()
        {
            Console.WriteLine("startapp: banner hidden");
        }
    }
}
