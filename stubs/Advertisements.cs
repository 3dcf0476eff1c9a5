// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad network is reached; once
// initialized, the test-mode ad of a placement runs to its end at once.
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
        public static bool isSupported = true;
        public static string gameId;
        public static bool testMode;

        public static void Initialize(string appId, bool testMode)
        {
            gameId = appId;
            Advertisement.testMode = testMode;
        }

        /// <summary>A null placementId shows the default placement; before Initialize the result is Failed.</summary>
        public static void Show(string placementId, ShowOptions options)
        {
            var result = gameId == null ? ShowResult.Failed : ShowResult.Finished;
            Debug.Log("Unity Ads: " + (placementId ?? "default") + " placement, " + result);
            options.resultCallback?.Invoke(result);
        }
    }
}
