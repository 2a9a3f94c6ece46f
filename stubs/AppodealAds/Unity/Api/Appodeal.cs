/*
 * Stand-in for the Appodeal ad SDK (not the SDK itself): no ad network is reached. A rewarded
 * video "plays" at once and tells the listener it was shown, finished and closed; an interstitial
 * is only logged. Ad types not initialised are refused.
 */
using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        public const int INTERSTITIAL = 1;
        public const int REWARDED_VIDEO = 2;

        private static int initialised;
        private static IRewardedVideoAdListener rewardedVideoListener;

        public static void disableLocationPermissionCheck()
        {
        }

        public static void initialize(string appKey, int adTypes)
        {
            initialised = adTypes;
            Debug.Log("Appodeal: initialised for ad types " + adTypes);
        }

        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener)
        {
            rewardedVideoListener = listener;
        }

        public static bool show(int adTypes)
        {
            if ((initialised & adTypes) == 0)
            {
                Debug.Log("Appodeal: ad type " + adTypes + " not initialised, nothing shown");
                return false;
            }
            if (adTypes == INTERSTITIAL)
            {
                Debug.Log("Appodeal: interstitial shown");
                return true;
            }
            Debug.Log("Appodeal: rewarded video shown");
            if (rewardedVideoListener != null)
            {
                rewardedVideoListener.onRewardedVideoShown();
                rewardedVideoListener.onRewardedVideoFinished(1, "reward");
                rewardedVideoListener.onRewardedVideoClosed(true);
            }
            return true;
        }
    }
}
