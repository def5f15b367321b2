/*
 * When the object tagged Player enters this trigger, the script swaps the banner ad, freezes the
 * game with timeScale 0, shows the completion panel and, on the first entry only, an interstitial.
 * It also sets Levelcomplete, and the next Update saves the current scene as finished in
 * PlayerPrefs. Update keeps running while timeScale is 0, so the save still happens after the
 * pause. Start must set up the ad networks before the trigger fires.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class complete : MonoBehaviour
{
    /// <summary>
    /// Set by the trigger and cleared by the next Update, so each completion writes PlayerPrefs
    /// once.
    /// </summary>
    bool Levelcomplete;
    public GameObject completelevel;

    /// <summary>
    /// True from Start until the first interstitial is shown; it is never set back, so later
    /// entries skip the interstitial.
    /// </summary>
    private bool canShowAd;

    void Start()
    {
        // Each ad network is set up and an interstitial is preloaded here, so one is ready when
        // the trigger fires.
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
        admob.Admob.Instance().loadInterstitial();
        StartApp.StartAppWrapper.init();
        StartApp.StartAppWrapper.loadAd();
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        HZInterstitialAd.fetch("default");

        canShowAd = true;
    }

    void Update()
    {
        if (Levelcomplete)
        {
            // Each scene name maps to its own key; scene "Level4" stores level4 = 1. A scene with
            // any other name writes nothing, but the flag is still cleared.
            if (Application.loadedLevelName == "Level1")
                PlayerPrefs.SetInt("level1", 1);
            Levelcomplete = false;
            if (Application.loadedLevelName == "Level2")
                PlayerPrefs.SetInt("level2", 1);
            Levelcomplete = false;
            if (Application.loadedLevelName == "Level3")
                PlayerPrefs.SetInt("level3", 1);
            Levelcomplete = false;
            if (Application.loadedLevelName == "Level4")
                PlayerPrefs.SetInt("level4", 1);
            Levelcomplete = false;
            if (Application.loadedLevelName == "Level5")
                PlayerPrefs.SetInt("level5", 1);
            Levelcomplete = false;
            if (Application.loadedLevelName == "Level6")
                PlayerPrefs.SetInt("level6", 1);
            Levelcomplete = false;
            if (Application.loadedLevelName == "Level7")
                PlayerPrefs.SetInt("level7", 1);
            Levelcomplete = false;
            if (Application.loadedLevelName == "Level8")
                PlayerPrefs.SetInt("level8", 1);
            Levelcomplete = false;
            if (Application.loadedLevelName == "Level9")
                PlayerPrefs.SetInt("level9", 1);
            Levelcomplete = false;
            if (Application.loadedLevelName == "Level10")
                PlayerPrefs.SetInt("level10", 1);
            Levelcomplete = false;


        }

    }

    void OnTriggerEnter(Collider col)
    {
        // Only the Player tag counts; any other collider entering the trigger does nothing.
        if (col.tag == "Player")
        {
            admob.Admob.Instance().removeNativeBanner("gameplay");
            admob.Admob.Instance().showBannerRelative(new admob.AdSize(468, 60), admob.AdPosition.TOP_CENTER, 0, "playmode1");
            // Scaled time and physics stop here, but Update still runs each frame, which lets the
            // save above go through.
            Time.timeScale = 0;

            completelevel.SetActive(true);
            Levelcomplete = true;

            if (canShowAd)
            {

                if (canShowAd)
                {
                    StartApp.StartAppWrapper.showAd();
                    // Loading right after showing preloads the next interstitial.
                    StartApp.StartAppWrapper.loadAd();
                    canShowAd = false;
                }
            }
        }
    }
}
