// Stand-in for the Unity Ads SDK: there is no ad network here, so no ad is ever ready.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() => false;
        public static void Show() => Console.WriteLine("UnityAds: Show");
    }
}
