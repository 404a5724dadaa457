// Stand-in for the ad network: no ad is fetched or shown; each call prints what would show.
using System;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public static AdsManager InstanceAdmod;

    public bool bannerShowing;
    bool showAdsOpenGame = true;

    void Awake()
    {
        InstanceAdmod = this;
    }

    public void showBanner()
    {
        bannerShowing = true;
        Console.WriteLine("[ads] banner shown");
    }

    public void hideBanner()
    {
        bannerShowing = false;
        Console.WriteLine("[ads] banner hidden");
    }

    public bool isShowAdsOpenGame()
    {
        return showAdsOpenGame;
    }

    public void setShowAdsOpenGame(bool show)
    {
        showAdsOpenGame = show;
    }

    /// <summary>The interstitial "closes" at once, and the action runs then.</summary>
    public void ShowIntertitalOnPush(Action onClosed)
    {
        Console.WriteLine("[ads] interstitial");
        onClosed();
    }

    public void showIntertital(bool isBack)
    {
        Console.WriteLine("[ads] interstitial");
    }
}
