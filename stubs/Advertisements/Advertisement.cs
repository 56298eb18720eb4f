// Stand-in for Unity Ads' Advertisement, ShowOptions and ShowResult (UnityEngine.Advertisements):
// never ready, and shows nothing, unless a test made it ready.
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
        static bool s_Ready;
        static ShowResult s_NextResult;

        // stand-in only: makes placements ready and fixes how the next shows end
        public static void SetReady(bool ready, ShowResult nextResult)
        {
            s_Ready = ready;
            s_NextResult = nextResult;
        }

        public static bool IsReady(string placementId) => s_Ready;

        public static void Show(string placementId, ShowOptions options)
        {
            if (!s_Ready) return;
            options?.resultCallback?.Invoke(s_NextResult);
        }
    }
}
