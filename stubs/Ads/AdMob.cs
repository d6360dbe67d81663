// Stand-in for the AdMob SDK: there is no ad network here, so no interstitial is ever ready, and
// each call that shows, loads or removes an ad prints one line.
using System;

namespace admob
{
    public class Admob
    {
        static readonly Admob instance = new Admob();
        public static Admob Instance() => instance;

        public bool isInterstitialReady() => false;
        public void showInterstitial() => Console.WriteLine("AdMob: showInterstitial");
        public void loadInterstitial() => Console.WriteLine("AdMob: loadInterstitial");

        public void showNativeBannerRelative(AdSize size, int position, int y, string unitId, string name) =>
            Console.WriteLine("AdMob: showNativeBannerRelative " + name);

        public void removeNativeBanner(string name) => Console.WriteLine("AdMob: removeNativeBanner " + name);
    }

    public class AdSize
    {
        public readonly int width, height;

        public AdSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public static class AdPosition
    {
        public const int BOTTOM_LEFT = 6;
    }
}
