// Stand-in for the AdMob plug-in, that is, the ad network: ads are registered under keys, there is no
// network, so an ad loads at once, and what the user would see of an ad is logged.
using System.Collections.Generic;
using UnityEngine;

namespace com.microeyes.admob
{
    public enum EBannerAdType { SmartBanner }
    public enum EOrientation { Portrait }
    public enum EAnimationInType { FadeIn }
    public enum EAnimationOutType { None }
    public enum EPosition { Bottom, Center }

    public static class AdmobManager
    {
        static Dictionary<string, object> ads = new Dictionary<string, object>();

        public static T Prepare<T>(string key) where T : new()
        {
            T ad = new T();
            ads[key] = ad;
            return ad;
        }

        public static T Get<T>(string key) where T : class
        {
            object ad;
            ads.TryGetValue(key, out ad);
            return ad as T;
        }

        public static void Load(string key)
        {
            Get<BannerAd>(key).loaded = true;
            Debug.Log("Ad: banner " + key + " loaded");
        }

        public static void ShowBanner(string key)
        {
            BannerAd banner = Get<BannerAd>(key);
            Debug.Log(banner.loaded ? "Ad: banner " + key + " shown at " + banner.vertical + " " + banner.horizontal : "Ad: banner " + key + " not loaded, not shown");
        }

        public static void HideBanner(string key)
        {
            Debug.Log("Ad: banner " + key + " hidden");
        }
    }

    public class BannerAd
    {
        public string AdUnitId;
        public EBannerAdType BannerType;
        public EOrientation Orientation;
        public EAnimationInType AnimInType;
        public EAnimationOutType AnimOutType;
        internal EPosition vertical, horizontal;
        internal bool loaded;

        public void SetPosition(EPosition vertical, EPosition horizontal)
        {
            this.vertical = vertical;
            this.horizontal = horizontal;
        }

        public void Create()
        {
            Debug.Log("Ad: banner " + AdUnitId + " created, " + BannerType + " " + Orientation + ", " + AnimInType + " in, " + AnimOutType + " out");
        }
    }

    public class InterstitialAd
    {
        public string AdUnitId;
        public bool IsLoaded { get; private set; }

        public void Create()
        {
            Debug.Log("Ad: interstitial " + AdUnitId + " created");
        }

        public void Load()
        {
            IsLoaded = true;
            Debug.Log("Ad: interstitial " + AdUnitId + " loaded");
        }

        public void Show()
        {
            IsLoaded = false;
            Debug.Log("Ad: interstitial " + AdUnitId + " shown");
        }
    }
}
