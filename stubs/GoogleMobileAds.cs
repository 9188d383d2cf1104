// Stands in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): each call logs what was asked; no ad is ever served.
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdSize
    {
        Banner
    }

    public enum AdPosition
    {
        Bottom
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        internal readonly List<string> testDevices = new List<string>();

        internal string Describe(string kind, string adUnitId)
        {
            return "Ads: " + kind + " load (unit id " + adUnitId + ", test devices: " + string.Join(", ", testDevices) + ")";
        }

        public class Builder
        {
            readonly AdRequest request = new AdRequest();

            public Builder AddTestDevice(string deviceId)
            {
                request.testDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build()
            {
                return request;
            }
        }
    }

    public class BannerView
    {
        readonly string adUnitId;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            Debug.Log("Ads: banner created (unit id " + adUnitId + ", " + size + ", " + position + ")");
        }

        public void LoadAd(AdRequest request)
        {
            // This stub only logs; the Google Mobile Ads plug-in requests a banner for this unit
            // id from the ad network.
            Debug.Log(request.Describe("banner", adUnitId) + ": no ad served");
        }

        public void Show()
        {
            Debug.Log("Ads: banner show (no ad to show)");
        }

        public void Hide()
        {
            Debug.Log("Ads: banner hide");
        }

        public void Destroy()
        {
            Debug.Log("Ads: banner destroy");
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
            Debug.Log("Ads: interstitial created (unit id " + adUnitId + ")");
        }

        public void LoadAd(AdRequest request)
        {
            // This stub only logs; the plug-in requests an interstitial, and IsLoaded turns true
            // once one arrives.
            Debug.Log(request.Describe("interstitial", adUnitId) + ": no ad served");
        }

        /// <summary>Always false: no ad is ever loaded.</summary>
        public bool IsLoaded()
        {
            return false;
        }

        public void Show()
        {
            Debug.Log("Ads: interstitial show (no ad to show)");
        }

        public void Destroy()
        {
            Debug.Log("Ads: interstitial destroy");
        }
    }
}
