// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): fetches and draws no ad, and
// prints one line for the ad it would show.
using System;

namespace UnityEngine.Advertisements {
    public static class Advertisement {
        public static bool isSupported = true;
        public static bool isInitialized;
        public static bool testMode;

        public static void Initialize(string gameId, bool testMode) {
            isInitialized = true;
            Advertisement.testMode = testMode;
        }

        public static bool IsReady() {
            return isInitialized;
        }

        public static void Show() {
            Console.WriteLine("Unity Ads: showing an ad");
        }
    }
}
