// Stand-in for the Adfurikun ad SDK: custom-size ads, the native movie ad view and rewarded movies.
// No ad is fetched or shown; each call prints what it would show or hide, and where.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class AdfurikunUtility
{
    public class CustomSizeAd
    {
        public float x, y, width, height;
        public bool shown;
    }

    public static AdfurikunUtility instance { get; internal set; } = new AdfurikunUtility();

    /// <summary>The registered custom-size ads; the index is the ad's id.</summary>
    public readonly List<CustomSizeAd> ads = new List<CustomSizeAd>();

    internal static string Rect(float x, float y, float width, float height) =>
        string.Format(CultureInfo.InvariantCulture, "x {0:0.#}, y {1:0.#}, {2:0.#} x {3:0.#}", x, y, width, height);

    /// <summary>Registers a custom-size ad at this rectangle (pixels from the top left) and shows it.</summary>
    public void addTest(float x, float y, float width, float height)
    {
        ads.Add(new CustomSizeAd { x = x, y = y, width = width, height = height, shown = true });
        Console.WriteLine("custom-size ad " + (ads.Count - 1) + " shown at " + Rect(x, y, width, height));
    }

    public void showCustomSizeAd(int id) => SetShown(id, true);
    public void hideCustomSizeAd(int id) => SetShown(id, false);

    void SetShown(int id, bool shown)
    {
        if (id < 0 || id >= ads.Count) { Console.WriteLine("custom-size ad " + id + " is not registered"); return; }
        ads[id].shown = shown;
        Console.WriteLine("custom-size ad " + id + (shown ? " shown" : " hidden"));
    }
}

public class AdfurikunMovieNativeAdViewUtility : MonoBehaviour
{
    public bool loaded, playing;
    public float x, y, width, height;

    public void loadMovieNativeAdView() => loaded = true;

    public void setMovieNativeAdView(float x, float y, float width, float height)
    {
        this.x = x; this.y = y; this.width = width; this.height = height;
    }

    public void setMovieNativeAdViewFrame(float x, float y, float width, float height) =>
        Console.WriteLine("native ad frame at " + AdfurikunUtility.Rect(x, y, width, height));

    public void playMovieNativeAdView()
    {
        if (!loaded) { Console.WriteLine("native ad not loaded"); return; }
        playing = true;
        Console.WriteLine("native ad shown at " + AdfurikunUtility.Rect(x, y, width, height));
    }

    public void hideMovieNativeAdView()
    {
        if (playing) Console.WriteLine("native ad hidden");
        playing = false;
    }

    public void disposeResource() => loaded = false;
}

public class AdfurikunMovieRewardUtility : MonoBehaviour
{
    public enum ADF_MovieStatus { PREPARE_SUCCESS, PREPARE_FAILURE, START, INCOMPLETE, COMPLETE, ETC }

    /// <summary>How the next rewarded movie ends; a test or the start may set another.</summary>
    public ADF_MovieStatus result = ADF_MovieStatus.COMPLETE;
    GameObject source;

    public void setMovieRewardSrcObject(GameObject sourceObject) => source = sourceObject;

    /// <summary>Reports START now and the result when the movie has run, to the source's MovieRewardCallback.</summary>
    public void playMovieReward()
    {
        if (source == null) { Debug.LogError("rewarded movie: no source object"); return; }
        Console.WriteLine("rewarded movie playing");
        Report(ADF_MovieStatus.START);
        Invoke("endMovieReward", 3f);
    }

    void endMovieReward()
    {
        Console.WriteLine("rewarded movie ended: " + result);
        Report(result);
    }

    void Report(ADF_MovieStatus status) => source.SendMessage("MovieRewardCallback", new ArrayList { (int)status, "", "none" });
}
