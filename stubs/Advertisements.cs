// Stand-in for the game engine's ad service (UnityEngine.Advertisements): no ad is fetched or
// shown; Show prints the ad and answers at once. Only the members that the game calls.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        // How the ads end: Finished, unless a test sets another.
        public static ShowResult result = ShowResult.Finished;

        public static bool isSupported => true;
        public static bool isInitialized { get; private set; }
        public static bool isShowing => false;

        public static void Initialize(string gameId, bool testMode) => isInitialized = true;

        public static bool IsReady() => isInitialized;

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("ad " + (placementId ?? "video") + ": " + result);
            options.resultCallback(result);
        }
    }
}
