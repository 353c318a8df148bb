// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no ad network is reached. Ads are
// ready once initialized, and a shown ad ends with the result the host set in result (Finished
// unless a test sets Skipped or Failed).
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static ShowResult result = ShowResult.Finished;
        public static bool isInitialized { get; internal set; }
        public static void Initialize(string gameId) => isInitialized = true;
        public static bool IsReady(string placementId) => isInitialized;
        public static void Show(string placementId, ShowOptions showOptions) => showOptions.resultCallback(result);
    }
}
