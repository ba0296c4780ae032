// Stand-in for the Evredex.CorePlugin ads, billing and social plugin: billing always answers unpaid; ads and sharing are only recorded (a log line and a count).
using UnityEngine;

namespace Evredex.CorePlugin
{
    public static class InAppPurchaseControl
    {
        static void Buy(string item)
        {
            Debug.Log("InAppPurchase stand-in: " + item + " not paid");
        }
        public static void buyItem01() { Buy("item01"); }
        public static void buyItem02() { Buy("item02"); }
        public static void buyItem03() { Buy("item03"); }
        public static void buyItem04() { Buy("item04"); }
    }

    public class InAppPurchaseHandle
    {
        public static InAppPurchaseHandle Instance = new InAppPurchaseHandle();
        /// <summary>Never set by the stand-in: only a test's own code may set it.</summary>
        public bool isBuySuccess;
    }

    public class AdmobControl
    {
        public static AdmobControl Instance = new AdmobControl();
        public int interstitialCount;
        public void showInterstitial()
        {
            interstitialCount++;
            Debug.Log("Admob stand-in: interstitial asked");
        }
    }

    public class SocialControl
    {
        public static SocialControl Instance = new SocialControl();
        public int shareCount;
        public void ShareLinkFacebook()
        {
            shareCount++;
            Debug.Log("Social stand-in: share asked");
        }
    }

    internal static class Plugin
    {
        internal static void Reset()
        {
            InAppPurchaseHandle.Instance = new InAppPurchaseHandle();
            AdmobControl.Instance = new AdmobControl();
            SocialControl.Instance = new SocialControl();
        }
    }
}
