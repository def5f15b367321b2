using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class collision : MonoBehaviour
{
    public Slider slide;
    public GameObject failpanel;

    private bool canShowAd;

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

        // A full bar is 1; each collision takes 0.2, so five hits empty it (to within float rounding).
        slide.value = 1;
    }

    // Update is called once per frame
    void Update()
    {

        // Less than half a hit left counts as empty: five float subtractions of 0.2 leave about
        // 3e-8, not 0.
        if (slide.value < 0.1f)
        {

            admob.Admob.Instance().removeNativeBanner("gameplay");



            // Pausing time stops physics and timed calls while the fail panel shows.
            Time.timeScale = 0;

            failpanel.SetActive(true);

            if (canShowAd)
            {
                admob.Admob.Instance().showBannerRelative(new admob.AdSize(468, 60), admob.AdPosition.TOP_CENTER, 0, "playmode1");
                if (canShowAd)
                {
                    StartApp.StartAppWrapper.showAd();
                    StartApp.StartAppWrapper.loadAd();
                    // Clearing the flag keeps the StartApp ad from showing again on every later
                    // frame while the bar stays empty.
                    canShowAd = false;
                }
            }
        }
    }

    void OnCollisionEnter(Collision col)
    {
        // Any collision counts, whatever the other object is.
        slide.value = slide.value - 0.2f;
    }

}
