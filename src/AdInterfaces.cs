/*
 * Small capability interfaces for ad and promotion providers, split so that a provider class can
 * implement only what it supports: interstitials, banners, videos, offer walls, popups and so on.
 * Action methods return bool or void, and outcomes are declared as events of the AdAction family,
 * so callers subscribe to events and call methods. Several interfaces share member names and
 * types, which matters when one class implements more than one of them.
 */
using UnityEngine;

public interface IAdsProvider {
	event AdAction AdFailEvent;
	event AdAction EndOfAdEvent;
	event AdAction EndOfMoreGamesEvent;
	bool IsAdShowed { get; }
	bool ShowAd();
	bool ShowMoreGames();
}

public interface IBannerProvider {
	event AdActionString ClickOnBannerEvent;
	event AdAction BannerHideEvent;
	event AdAction BannerIsNotShownEvent;
	bool IsBannerShowed { get; }
	bool ShowBanner(BannerPosition bannerPosition);
	bool HideBanner();
	bool IsBannerEnable { get; set; }
}

public interface ICachedInterstital {
	void CacheInterstital();
	bool IsInterstitalCached();
}

/// <summary>
/// Every operation has a parameterless form and a form taking a location string. The two prepare
/// events pass a string; the two show events pass nothing.
/// </summary>
public interface ICustomAdsProvider {
	event AdActionString CompletePrepareCustomAdEvent;
	event AdActionString FailPrepareCustomAdEvent;
	event AdAction CompleteShowCustomAdEvent;
	event AdAction FailShowCustomAdEvent;
	bool PrepareCustomAd();
	bool HavePreparedCustomAd();
	bool ShowCustomAd();
	bool PrepareCustomAd(string location);
	bool HavePreparedCustomAd(string location);
	bool ShowCustomAd(string location);
}

public interface IInteractiveAd {
	event AdAction WasFinishedEvent;
	bool InProgress { get; }
	void Init(Transform parent);
	bool StartAd();
	void EndAd();
}

public interface IInterstitialTracking {
	event AdActionString InterstitialCachedSuccessfulEvent;
	event AdActionString InterstitialCachedFailEvent;
	event AdActionString InterstitialClickedEvent;
	event AdActionString InterstitialDisplayEvent;
}

public interface IKillShowedAd {
	void KillShowedAd();
}

public interface ILocationAdsProvider {
	bool ShowAdWithLocation(string location);
	bool ShowMoreGamesWithLocation(string location);
}

public interface ILocationBannersProvider {
	bool ShowBannerWithLocation(string location, BannerPosition bannerPosition);
}

public interface IManyPlacementsVideo {
	bool AreAllPlacementCached();
}

/// <summary>
/// GetOfferWallPointsEvent has the same AdAction&lt;int, string&gt; shape as the event of that name
/// in IPlatformPluginManager. EndOfOfferWallEvent carries a single int.
/// </summary>
public interface IOfferWallProvider {
	event AdActionInt EndOfOfferWallEvent;
	event AdAction FailWhileOfferWallEvent;
	event AdAction<int, string> GetOfferWallPointsEvent;
	event AdAction FailToGetOfferWallPointsEvent;
	void ShowOfferWall();
	void GetOfferWallPoints();
}

public interface IPercentageAds {
	bool ShowPercentageBanner(float percentage, BannerPosition bannerPosition);
	bool ShowPercentageAd(float percentage);
	bool ShowPercentageMoreGames(float percentage);
}

public interface IPopupWithIcon {
	event AdActionString ClickButtonEvent;
	bool IsAppInstalled(string appId);
	void Initialize(Transform parent, string[] apps);
	void ShowPopup(string appId, string title, string message, string[] buttons);
}

/// <summary>
/// ClickButtonEvent appears with the same type in IPopupWithIcon and here, and
/// FalseBackFromBackgroundEvent appears here and in IProvider. Unless the interfaces are
/// implemented explicitly, one public event on a class satisfies both declarations.
/// </summary>
public interface IPopupWithImg {
	event AdActionString ClickButtonEvent;
	event AdAction DisableAllTouchesEvent;
	event AdAction EnableAllTouchesEvent;
	event AdAction FalseBackFromBackgroundEvent;
	void Initialize(Transform parent);
	void ShowPopup(string imgUrl, string title, string message, string[] buttons);
}

public interface IProvider {
	event AdAction FalseBackFromBackgroundEvent;
	bool IsProviderEnable { get; set; }
	void Initialize(Transform parent, string[] ids);
}

public interface ITouchesDisablingPossible {
	event AdAction TouchesEnableEvent;
	event AdAction TouchesDisableEvent;
}

public interface IVideoAds {
	event AdActionInt VideoWatchedWithSuccessEvent;
	event AdAction FailWhileWathchingVideoEvent;
	event AdAction VideoWatchingCaneceledEvent;
	/// <summary>
	/// Returns a PMVideoAvailability value (instant, after_cache or impossible_to_verify), declared
	/// in PMTypes.
	/// </summary>
	PMVideoAvailability Availability { get; }
	bool IsVideoAvailable();
	void CacheVideo();
	void ShowVideoForCoin();
	bool IsVideoEnable { get; set; }
}

public interface IVideoTracking {
	event AdActionString VideoCachedSuccessfulEvent;
	event AdActionString VideoCachedFailEvent;
	event AdActionString VideoClickEvent;
	event AdActionString VideoDisplayEvent;
}

/// <summary>
/// Every callback except OnStarted receives a zone string; OnStarted receives a status text.
/// </summary>
public interface MediaBrixAdEvents {
	void OnStarted(string statusText);
	void OnAdRewardConfirmation(string zone);
	void OnAdUnavailable(string zone);
	void OnAdClosed(string zone);
	void OnAdReady(string zone);
	void OnAdShown(string zone);
	void OnAdClicked(string zone);
}
