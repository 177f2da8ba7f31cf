// Engine stand-in: the ad service and the sign-in service. No ad network and no sign-in service
// can be reached here: an ad reports Failed unless a test's own call has set another result, and
// sign-in fails, reports answer false and the UIs only log.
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
        static ShowResult result = ShowResult.Failed;

        public static bool isSupported => true;

        public static void Initialize(string gameId, bool testMode)
        {
            Debug.Log("Ads: initialised for game " + gameId + " (no ad network here)");
        }

        public static bool isReady() => isReady(null);

        public static bool isReady(string placementId) => true;

        public static void Show(string placementId) => Show(placementId, null);

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Ads: show " + (placementId ?? "default") + " -> " + result);
            options?.resultCallback?.Invoke(result);
        }

        /// <summary>For a test only: the result that Show reports from now on.</summary>
        public static void SetResultForTest(ShowResult value) => result = value;
    }
}

namespace UnityEngine
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public static class Social
    {
        class LocalUser : ILocalUser
        {
            public bool authenticated => false;

            public void Authenticate(Action<bool> callback)
            {
                Debug.Log("Sign-in: no service here");
                callback?.Invoke(false);
            }
        }

        public static ILocalUser localUser { get; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("Sign-in: score " + score + " for " + board + " not reported");
            callback?.Invoke(false);
        }

        public static void ReportProgress(string achievement, double progress, Action<bool> callback)
        {
            Debug.Log("Sign-in: achievement " + achievement + " not reported");
            callback?.Invoke(false);
        }

        public static void ShowAchievementsUI() => Debug.Log("Sign-in: achievements UI (not signed in)");

        public static void ShowLeaderboardUI() => Debug.Log("Sign-in: leaderboard UI (not signed in)");
    }
}
