/*
 * Loads one banner and one interstitial ad through the Google Mobile Ads API and keeps both in
 * static fields, so other scripts such as score can show them later. The counter t is static, so
 * the requests run only on the first Start in a process. Later scene loads reuse the same ads and
 * only hide the banner again.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using System;
using UnityEngine.SceneManagement;

public class AdsManager : MonoBehaviour
{
    public static BannerView bannerView = null;
    public static AdsManager current;
    public static InterstitialAd interstitial;
    static int t = 0;
    void Start()
    {
        current = this;

        if (t == 0)
        {
            RequestBanner();
            Debug.Log("memay" + t);
            t++;
            RequestInterstitial();
        }
        // Runs on every Start, so the banner stays hidden during play until score.endgame shows
        // it.
        bannerView.Hide();
    }

    private void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        bannerView.LoadAd(createAdRequest());
    }
    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        interstitial = new InterstitialAd(adUnitId);
        interstitial.LoadAd(createAdRequest());
    }
    private AdRequest createAdRequest()
    {
        // Both ad requests come from this one builder, so its settings apply to the banner and the
        // interstitial alike.
        return new AdRequest.Builder().AddTestDevice(AdRequest.TestDeviceSimulator)
        .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
        .AddKeyword("game")
        .SetGender(Gender.Female)

        .SetBirthday(new DateTime(1985, 1, 1))
        .TagForChildDirectedTreatment(false)

        .AddExtra("color_bg", "9B30FF")
        .Build();
    }
}
