/*
 * When the Player enters this trigger, the bomb, red screen and bomb sound objects are switched
 * on. One second later FailLevel swaps the banner ad, tries the interstitial networks in turn,
 * pauses the game and shows the fail panel. Start hides those three objects first and sets up the
 * ad networks so ads are ready by then.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class explosion : MonoBehaviour
{
    public GameObject bomb;
    public GameObject redscreen;
    public GameObject failpanel;
    public GameObject bombvoice;

    /// <summary>
    /// Cleared whenever an interstitial is shown; this skips the last fallback network.
    /// </summary>
    private bool canShowAd;


    // Use this for initialization
    void Start()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
        admob.Admob.Instance().loadInterstitial();
        StartApp.StartAppWrapper.init();
        StartApp.StartAppWrapper.loadAd();
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        HZInterstitialAd.fetch("default");


        canShowAd = true;


        // Hidden at start so these effects appear only once the trigger fires.
        bomb.SetActive(false);
        redscreen.SetActive(false);
        bombvoice.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            bombvoice.SetActive(true);
            bomb.SetActive(true);
            redscreen.SetActive(true);
            // Invoke runs on scaled time, so the one second delay passes before FailLevel pauses the
            // game.
            Invoke("FailLevel", 1);
        }

    }

    /// <summary>
    /// Called through Invoke one second after the Player hits the trigger.
    /// </summary>
    public void FailLevel()
    {
        admob.Admob.Instance().removeNativeBanner("gameplay");
        admob.Admob.Instance().showBannerRelative(new admob.AdSize(468, 60), admob.AdPosition.TOP_CENTER, 0, "playmode1");
        if (canShowAd)
        {
            if (HZInterstitialAd.isAvailable("default"))
            {
                HZInterstitialAd.show("default");
                HZInterstitialAd.fetch("default");
                canShowAd = false;
            }
            // The fallback below runs only when Unity Ads is not ready and no earlier show has
            // cleared canShowAd.
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
                canShowAd = false;
            }


            else if (canShowAd)
            {
                StartApp.StartAppWrapper.showAd();
                StartApp.StartAppWrapper.loadAd();
                canShowAd = false;
            }
        }

        // The pause comes after the ad calls; the fail panel then shows over the frozen scene.
        Time.timeScale = 0;
        failpanel.SetActive(true);
    }

}
