// Stand-in for the Google Mobile Ads plugin's missing types: a banner, an interstitial and a
// rewarded video that load while the device's network is reachable and print what they show.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
  public class AdRequest { }

  public class AdFailedToLoadEventArgs : EventArgs
  {
    public string Message;
  }

  public class CustomNativeEventArgs : EventArgs { }

  public class Reward : EventArgs { }

  public class InterstitialAd
  {
    readonly string adUnitId;
    bool loaded;
    public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
    public event EventHandler<EventArgs> OnAdClosed;

    public InterstitialAd(string adUnitId)
    {
      this.adUnitId = adUnitId;
    }

    public void LoadAd(AdRequest request)
    {
      loaded = Application.internetReachability != NetworkReachability.NotReachable;
      if (!loaded && OnAdFailedToLoad != null)
      {
        OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "Network Error" });
      }
    }

    public bool IsLoaded()
    {
      return loaded;
    }

    /// <summary>
    /// Shows the ad once; it must be loaded again before the next show.
    /// </summary>
    public void Show()
    {
      Console.WriteLine("[ad] " + GetType().Name + " " + adUnitId);
      loaded = false;
      Shown();
      if (OnAdClosed != null)
      {
        OnAdClosed(this, EventArgs.Empty);
      }
    }

    protected virtual void Shown() { }
  }

  public class RewardedAd : InterstitialAd
  {
    public event EventHandler<Reward> OnUserEarnedReward;

    public RewardedAd(string adUnitId) : base(adUnitId) { }

    protected override void Shown()
    {
      if (OnUserEarnedReward != null)
      {
        OnUserEarnedReward(this, new Reward());
      }
    }
  }

  public class BannerView : InterstitialAd
  {
    bool shown;

    public BannerView(string adUnitId, AdPosition position) : base(adUnitId) { }

    public new void Show()
    {
      Visible(true);
    }

    public void Hide()
    {
      Visible(false);
    }

    void Visible(bool value)
    {
      if (shown != value)
      {
        Console.WriteLine("[ad] banner " + (value ? "shown" : "hidden"));
      }
      shown = value;
    }
  }
}
