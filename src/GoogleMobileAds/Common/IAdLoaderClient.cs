/*
 * Contract for a native ad loader: it loads from a request and reports success or failure through
 * events.
 */
using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
  public interface IAdLoaderClient
  {
    event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

    event EventHandler<CustomNativeEventArgs>
        OnCustomNativeTemplateAdLoaded;

    void LoadAd(AdRequest request);
  }
}
