// Stand-in for the Vungle SDK: fetches and draws no ad, and prints one line for what it shows
// or is told.
using System;

public static class Vungle {
    public static event Action<bool> adPlayableEvent;

    public static void init(string androidAppId, string iosAppId, string windowsAppId) {
    }

    // Stand-in only: the SDK's report of whether an ad is cached and playable.
    public static void ReportPlayable(bool isAdAvailable) {
        if (adPlayableEvent != null) {
            adPlayableEvent(isAdAvailable);
        }
    }

    public static void playAd(bool incentivized, string user, int orientation) {
        Console.WriteLine("Vungle: showing an ad");
    }

    public static void onPause() {
        Console.WriteLine("Vungle: paused");
    }

    public static void onResume() {
        Console.WriteLine("Vungle: resumed");
    }
}
