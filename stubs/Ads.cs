// Stand-ins for the ad networks (Unity Ads, the AdMob plugin, StartApp, Heyzap) and the Android
// interstitial plugin. None touches a network: an ad is ready once loaded, showing it uses it up
// until the next load, and a show with nothing ready shows nothing.
using System.Collections.Generic;
using UnityEngine;

/// <summary>The one record the ad stand-ins keep: the ads loaded, the banners up, and every ad shown.</summary>
public static class AdRecord
{
    public static readonly HashSet<string> Ready = new(), Banners = new();
    public static readonly List<string> Shown = new();

    public static void Clear() { Ready.Clear(); Banners.Clear(); Shown.Clear(); }
    internal static void Load(string ad) => Ready.Add(ad);

    internal static void Show(string ad)
    {
        if (Ready.Remove(ad)) Record(ad);
    }

    internal static void Record(string ad)
    {
        Shown.Add(ad);
        Debug.Log("Ad shown: " + ad);
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId) => AdRecord.Load("Unity Ads");
        public static bool IsReady() => AdRecord.Ready.Contains("Unity Ads");
        public static void Show() => AdRecord.Show("Unity Ads");
    }
}

namespace admob
{
    public class AdSize { public AdSize(int width, int height) { } }
    public enum AdPosition { TOP_CENTER }

    public class Admob
    {
        static readonly Admob instance = new();
        public static Admob Instance() => instance;

        // There is no account to sign in to; only the ads loaded and shown matter here.
        public void initAdmob(string bannerId, string interstitialId) { }
        public void loadInterstitial() => AdRecord.Load("AdMob interstitial");
        public void removeNativeBanner(string instanceName) => AdRecord.Banners.Remove(instanceName);

        public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName)
        {
            AdRecord.Banners.Add(instanceName);
            AdRecord.Record("AdMob banner " + instanceName);
        }
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void init() { }
        public static void loadAd() => AdRecord.Load("StartApp");
        public static void showAd() => AdRecord.Show("StartApp");
    }
}

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 0;
    public static void start(string publisherId, int options) { }
}

public static class HZInterstitialAd
{
    public static void fetch(string tag) => AdRecord.Load("Heyzap " + tag);
    public static bool isAvailable(string tag) => AdRecord.Ready.Contains("Heyzap " + tag);
    public static void show(string tag) => AdRecord.Show("Heyzap " + tag);
}

namespace com.example.googleplayplugin
{
    /// <summary>The Android plugin class that AdmobInterstitial reaches through AndroidJavaObject.</summary>
    public class playads
    {
        public void playintads(string unitId) => AdRecord.Load("Android interstitial");
        public bool isInterstitialLoaded() => AdRecord.Ready.Contains("Android interstitial");
        public void displayInterstitial() => AdRecord.Show("Android interstitial");
    }
}
