using System;
using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// The banner, the interstitial and the rewarded video. Ad unit ids are the SDK's public test ids.
/// </summary>
public static class AdController
{
	/// <summary>
	/// Set by the video's reward; the hint screens turn it into the unlock.
	/// </summary>
	public static bool watchMovie = false;
	static BannerView banner;
	static InterstitialAd interstitial;
	static RewardedAd movie;
	static Action onInterstitialClosed;

	/// <summary>
	/// Checks the network and loads whatever is not loaded.
	/// </summary>
	public static void Check() {
		ConectCheck.Check();

		if (banner == null) {
			banner = new BannerView("ca-app-pub-3940256099942544/6300978111", AdPosition.Bottom);
			banner.OnAdFailedToLoad += OnAdFailedToLoad;
		}
		if (interstitial == null) {
			interstitial = new InterstitialAd("ca-app-pub-3940256099942544/1033173712");
			interstitial.OnAdFailedToLoad += OnAdFailedToLoad;
			interstitial.OnAdClosed += (sender, args) => {
				interstitial.LoadAd(new AdRequest());
				if (onInterstitialClosed != null) {
					onInterstitialClosed();
				}
			};
		}
		if (movie == null) {
			movie = new RewardedAd("ca-app-pub-3940256099942544/5224354917");
			movie.OnAdFailedToLoad += OnAdFailedToLoad;
			movie.OnUserEarnedReward += (sender, reward) => {
				watchMovie = true;
			};
		}

		foreach (InterstitialAd ad in new InterstitialAd[] { banner, interstitial, movie }) {
			if (!ad.IsLoaded()) {
				ad.LoadAd(new AdRequest());
			}
		}
	}

	static void OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
		Debug.Log("広告の読み込みに失敗: " + args.Message);
	}

	public static void ShowBanner() {
		if (banner != null && banner.IsLoaded()) {
			banner.Show();
		}
	}

	public static void HideBanner() {
		if (banner != null) {
			banner.Hide();
		}
	}

	public static void ShowAdXInterstitial(Action onClosed) {
		if (interstitial != null && interstitial.IsLoaded()) {
			onInterstitialClosed = onClosed;
			interstitial.Show();
		}
	}

	/// <summary>
	/// Without a loaded video, the no-video popup shows instead.
	/// </summary>
	public static void ShowMovieAd() {
		if (movie != null && movie.IsLoaded()) {
			movie.Show();
		} else {
			Popup_NoMovie.View();
		}
	}
}
