// Stand-in for Unity Ads (UnityEngine.Advertisements, legacy 2.x/3.x API): every placement is ready at once,
// and a shown ad closes at once, watched to the end (ShowResult.Finished).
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
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool IsReady(string placementId)
        {
            return !string.IsNullOrEmpty(placementId);
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed;
            Debug.Log("[Unity Ads] " + placementId + ": " + result);
            showOptions.resultCallback(result);
        }
    }
}
