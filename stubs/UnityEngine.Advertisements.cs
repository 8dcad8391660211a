// Stand-in for Unity Ads (UnityEngine.Advertisements, the ad service): always ready; Show writes the placement and answers on a later frame; no real ads, written from the game's calls.
namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static ShowResult? nextResult;

        public static bool IsReady(string placementId) { return true; }

        public static void Show(string placementId) { Show(placementId, null); }

        /// Writes "Ad: <placement>" and hands the result to options.resultCallback on a later frame.
        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = nextResult ?? ShowResult.Finished;
            nextResult = null;
            System.Console.WriteLine("Ad: " + placementId);
            System.Action<ShowResult> callback = options == null ? null : options.resultCallback;
            float shownAt = Time.time;
            bool first = true;
            Engine.AddTicker(() =>
            {
                // The ad is "on screen" until a frame after the one that showed it.
                if (first && Time.time <= shownAt) { first = false; return true; }
                if (callback != null) callback(result);
                return false;
            });
        }

        /// Test-only: the next Show answers this result (then back to Finished).
        public static void SetResultForTests(ShowResult result) { nextResult = result; }
    }
}
