// Stand-in for Unity Ads, not an ad service: ready once initialized; Show plays no video and hands
// ShowResult.Finished to the callback.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        private static bool initialized;

        public static void Initialize(string gameId)
        {
            // Ignores gameId, unlike Unity Ads, which identifies the game by it.
            initialized = true;
        }

        public static bool IsReady()
        {
            return initialized;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            showOptions.resultCallback(ShowResult.Finished);
        }
    }
}
