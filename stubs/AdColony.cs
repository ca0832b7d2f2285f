// Stand-in for the AdColony SDK: fetches and draws no video, and prints one line for the video
// it would show.
using System;

public static class AdColony {
    public static Action<bool> OnVideoFinished;
    static string[] zoneIds = new string[0];

    public static void Configure(string appVersion, string appId, params string[] zoneIds) {
        AdColony.zoneIds = zoneIds;
    }

    public static bool IsVideoAvailable(string zoneId) {
        return Array.IndexOf(zoneIds, zoneId) >= 0;
    }

    public static void ShowVideoAd(string zoneId) {
        Console.WriteLine("AdColony: showing a video of zone " + zoneId);
        if (OnVideoFinished != null) {
            OnVideoFinished(true);
        }
    }
}
