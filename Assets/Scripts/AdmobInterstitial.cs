/*
 * Builds an Android Java plugin object on Awake and asks it to load an interstitial for the stored
 * unit id, then polls every frame and displays the ad once it reports loaded while bol_ is true.
 */
using UnityEngine;

[System.Serializable]
public class AdmobInterstitial : MonoBehaviour
{
    static AdmobInterstitial s_Controller;
    public static string InterUnit_Id = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    static AndroidJavaObject plugin;
    public bool bol_ = true;
    static int iTime;
    public void Awake()
    {
        s_Controller = this;
        plugin = new AndroidJavaObject("com.example.googleplayplugin.playads");
        plugin.Call("playintads", InterUnit_Id);

    }

    public void Update()
    {
        if (plugin.Call<bool>("isInterstitialLoaded") && bol_)
        {
            plugin.Call("displayInterstitial");

            // Clearing the flag keeps later frames from calling displayInterstitial again.
            bol_ = false;
        }
    }

}
