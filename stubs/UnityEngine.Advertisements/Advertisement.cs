// Stands in for the Unity Ads service: an ad is always ready and is always watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady(string placementId)
        {
            return true;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Ad " + placementId);
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
