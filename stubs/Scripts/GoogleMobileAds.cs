// Stand-in for the Google Mobile Ads SDK's native ads (GoogleMobileAds.Api): no ad network here.
// With an ad unit id it serves a test native ad made from that id; with none the load fails.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class UnifiedNativeAdEventArgs : EventArgs
    {
        public UnifiedNativeAd nativeAd { get; set; }
    }

    public class NativeAppInstallAd
    {
    }

    public class UnifiedNativeAd
    {
        private readonly string adUnitId;
        private readonly Texture2D icon = new Texture2D();
        private readonly List<Texture2D> images = new List<Texture2D> { new Texture2D() };

        public UnifiedNativeAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
            icon.name = "icon of " + adUnitId;
            images[0].name = "image of " + adUnitId;
        }

        public string GetHeadlineText() { return "Test ad " + adUnitId; }
        public string GetBodyText() { return "A test native ad for ad unit " + adUnitId; }
        public string GetCallToActionText() { return "Install"; }
        public Texture2D GetIconTexture() { return icon; }
        public List<Texture2D> GetImageTextures() { return images; }
        public bool RegisterCallToActionGameObject(GameObject gameObject) { return gameObject != null; }
        public void Destroy() { }
    }

    public class AdLoader
    {
        private readonly string adUnitId;
        public event EventHandler<UnifiedNativeAdEventArgs> OnUnifiedNativeAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        private AdLoader(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        /// <summary>
        /// This stub raises its event at once, inside LoadAd; the SDK loads over the network and
        /// raises it later, once the ad has arrived or failed.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            if (string.IsNullOrEmpty(adUnitId))
            {
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "Ad unit id is empty" });
                return;
            }
            OnUnifiedNativeAdLoaded?.Invoke(this, new UnifiedNativeAdEventArgs { nativeAd = new UnifiedNativeAd(adUnitId) });
        }

        public class Builder
        {
            private readonly string adUnitId;

            public Builder(string adUnitId)
            {
                this.adUnitId = adUnitId;
            }

            public Builder ForUnifiedNativeAd()
            {
                return this;
            }

            public AdLoader Build()
            {
                return new AdLoader(adUnitId);
            }
        }
    }
}
