// Stand-in for the Appodeal ad SDK: no ad is fetched or drawn. Each call is logged, and the consent
// given and the ad types last shown and hidden are kept for a run or a test to read.
using UnityEngine;

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        public static string appKey;
        public static bool hasConsent;
        public static int shown;
        public static int hidden;

        public static void initialize(string appKey, int adTypes, bool hasConsent)
        {
            Appodeal.appKey = appKey;
            Appodeal.hasConsent = hasConsent;
            Debug.Log("Appodeal initialize: types " + adTypes + ", consent " + hasConsent);
        }

        public static void show(int adTypes)
        {
            shown = adTypes;
            Debug.Log("Appodeal show: " + adTypes);
        }

        public static void hide(int adTypes)
        {
            hidden = adTypes;
            Debug.Log("Appodeal hide: " + adTypes);
        }
    }
}
