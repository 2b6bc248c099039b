// Stand-in for the AdMob banner and interstitial service, a scene object as the game's managers
// are. Nothing is fetched; each call prints what it would show or hide.
using System;
using UnityEngine;

public class AdMobManager : MonoBehaviour
{
    static AdMobManager instance;
    public static AdMobManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (AdMobManager)FindObjectOfType(typeof(AdMobManager));
                if (instance == null) Debug.LogError("AdMobManager Instance Error");
            }
            return instance;
        }
    }

    public bool bannerShown, interstitialLoaded;

    public void RequestBanner() { bannerShown = true; Console.WriteLine("banner shown"); }
    public void hideBaneer() { bannerShown = false; Console.WriteLine("banner hidden"); }
    public void RequestInterStitial() { interstitialLoaded = true; Console.WriteLine("interstitial loaded"); }

    /// <summary>Shows a loaded interstitial; it must be requested again before the next one.</summary>
    public void showInterstitial()
    {
        Console.WriteLine(interstitialLoaded ? "interstitial shown" : "interstitial not loaded");
        interstitialLoaded = false;
    }
}
