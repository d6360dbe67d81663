// Stand-in for the StartApp SDK: there is no ad network here, so each call only prints one line.
using System;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void loadAd() => Console.WriteLine("StartApp: loadAd");
        public static void showAd() => Console.WriteLine("StartApp: showAd");
    }
}
