// Stand-in for the Heyzap SDK: there is no ad network here, so no interstitial is ever available.
using System;

namespace Heyzap
{
    public static class HZInterstitialAd
    {
        public static bool IsAvailable() => false;
        public static void fetch() => Console.WriteLine("Heyzap: fetch");
        public static void show() => Console.WriteLine("Heyzap: show");
    }
}
