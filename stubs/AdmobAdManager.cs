// Stand-in for the ad service (AdmobAdManager): a plain stand-in, ready without a scene. It shows no
// ad; it logs that an interstitial was shown.
using UnityEngine;

public class AdmobAdManager
{
    public static AdmobAdManager instance = new AdmobAdManager();

    public void ShowVideoInterstitial()
    {
        Debug.Log("Ad: video interstitial shown");
    }
}
