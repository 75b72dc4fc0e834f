// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): no network and no ad service.
// Loading an ad marks it loaded; loading, showing and hiding print one line each.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Bottom }

    public enum Gender { Female }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public class Builder
        {
            public Builder AddTestDevice(string deviceId)
            {
                return this;
            }
            public Builder AddKeyword(string keyword)
            {
                return this;
            }
            public Builder SetGender(Gender gender)
            {
                return this;
            }
            public Builder SetBirthday(DateTime birthday)
            {
                return this;
            }
            public Builder TagForChildDirectedTreatment(bool tag)
            {
                return this;
            }
            public Builder AddExtra(string key, string value)
            {
                return this;
            }
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }
        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("ads: banner loaded");
        }
        public void Show()
        {
            Console.WriteLine("ads: banner shown");
        }
        public void Hide()
        {
            Console.WriteLine("ads: banner hidden");
        }
    }

    public class InterstitialAd
    {
        private bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }
        public void LoadAd(AdRequest request)
        {
            // Loading here is instant and sends no request. The real plug-in loads over the
            // network, and IsLoaded turns true only once that finishes.
            loaded = true;
            Console.WriteLine("ads: interstitial loaded");
        }
        public bool IsLoaded()
        {
            return loaded;
        }
        public void Show()
        {
            Console.WriteLine("ads: interstitial shown");
        }
    }
}
