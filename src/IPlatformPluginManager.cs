/*
 * One facade a game uses for platform services: ads, leaderboards and achievements, in-app
 * purchases, popups and composers, video recording, Facebook and Twitter, cloud saves, analytics,
 * notifications and clipboard. Requests are methods, most returning void, and outcomes are
 * declared as events, many in success and fail pairs. Configuration and received pushes are
 * exposed as read-only properties. Overloads often differ only in trailing arguments, so a literal
 * null can pick or block an overload at compile time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

public interface IPlatformPluginManager {
	/// <summary>
	/// A C# event reaches only the handlers attached when it is raised, so subscribe before making
	/// the request whose outcome you need.
	/// </summary>
	event AdActionString StartWithShortcutItemEvent;
	event AdActionStrings CheckAppsInstalledEvent;
	event AdAction DisableAllTouchesEvent;
	event AdAction EnableAllTouchesEvent;
	/// <summary>
	/// EndOfAdEvent and AdFailEvent share name and type with IAdsProvider's, so a class
	/// implementing both interfaces can satisfy both with one public event each.
	/// </summary>
	event AdAction EndOfAdEvent;
	event AdAction AdFailEvent;
	/// <summary>
	/// Both AdActionDoubleString rank events pass two strings. GetWorldRankSucesfullEvent and
	/// GetBestRankSuccessEvent pass one.
	/// </summary>
	event AdActionDoubleString GetWorldRankWithLeaderboardKeyEvent;
	event AdActionDoubleString GetBestRankWithLeaderboardEvent;
	event AdActionString GetWorldRankSucesfullEvent;
	event AdAction GetWorldRankFailEvent;
	event AdAction LoginInGCSuccessfullEvent;
	event AdAction LoginInGCFailEvent;
	event AdAction LoggedOutGCEvent;
	event AdActionString GetBestRankSuccessEvent;
	event AdAction GetBestRankFailEvent;
	event AdActionInt CheckCloudSuccessEvent;
	event AdAction CheckCloudFailEvent;
	/// <summary>
	/// Carries a raw byte[], the same type SaveGame takes for its data argument.
	/// </summary>
	event AdAction<byte[]> LoadCloudSuccessEvent;
	event AdAction LoadCloudFailEvent;
	event AdAction SaveCloudSuccessEvent;
	event AdAction SaveCloudFailEvent;
	event AdActionString SelectCloudSuccessEvent;
	event AdAction SelectCloudFailEvent;
	event AdAction BackFromBackgroundEvent;
	event AdAction PluginManagerMakePauseEvent;
	event AdAction PluginManagerIsReadyEvent;
	event AdActionString StoreFailToOpenEvent;
	event AdActionString StoreIsOpenEvent;
	event AdActionString StoreWasClosedEvent;
	event AdActionString PurchaseSucesfullEvent;
	event AdActionString PurchaseFailEvent;
	event AdAction RestoreInappsSuccessfullEvent;
	event AdAction RestoreInappsFailEvent;
	event AdAction InitInappsSuccessfullEvent;
	event AdAction InitInappsFailEvent;
	event AdActionString PopupButtonClickEvent;
	event AdAction PopupCancelledEvent;
	event AdActionString PromptWithOneFieldFinishedEvent;
	event AdActionDoubleString PromptWithTwoFieldFinishedEvent;
	event AdAction PromptCancelledEvent;
	event AdAction UpdatePopupFinnishedEvent;
	/// <summary>
	/// This event matches IVideoAds.VideoWatchedWithSuccessEvent in name and type. The cancel
	/// events do not: this one is VideoWatchingCancelledEvent, while IVideoAds declares
	/// VideoWatchingCaneceledEvent, so a class implementing both needs two separate cancel events.
	/// </summary>
	event AdActionInt VideoWatchedWithSuccessEvent;
	event AdAction FailWhileWathchingVideoEvent;
	event AdAction VideoWatchingCancelledEvent;
	event AdAction FailWhileShowingOfferWallEvent;
	event AdActionInt EarnPointsByOfferWallEvent;
	/// <summary>
	/// Same AdAction&lt;int, string&gt; shape as IOfferWallProvider.GetOfferWallPointsEvent.
	/// GetAllOfferWallPointsEvent passes only an int.
	/// </summary>
	event AdAction<int, string> GetOfferWallPointsEvent;
	event AdActionInt GetAllOfferWallPointsEvent;
	event AdAction FailToGetOfferWallPointsEvent;
	event AdActionString ThumbnailReadyAtFilePathEvent;
	event AdAction ThumbnailLoadErrorEvent;
	event AdAction<Texture2D> ThumbnailLoadSuccessEvent;
	event AdAction StartRecordingVideoEvent;
	event AdAction StopRecordingVideoEvent;
	event AdActionInt UploadVideoDidStartEvent;
	/// <summary>
	/// Progress passes an int with a float; the start and complete events pass only the int.
	/// </summary>
	event AdAction<int, float> UploadVideoDidProgressEvent;
	event AdActionInt UploadVideoDidCompleteEvent;
	event AdAction VideoManagerWasClosedEvent;
	event AdAction LaunchAfterLocalNotificationEvent;
	event AdAction LaunchAfterRemoteNotificationEvent;
	/// <summary>
	/// Parameters arrive as a non-generic IDictionary, so keys and values are object and need
	/// casts.
	/// </summary>
	event AdAction<IDictionary> LaunchAfterRemoteNotificationWithParamsEvent;
	event AdAction RefreshConfigSuccessEvent;
	event AdAction RefreshConfigFailEvent;
	event AdAction RateThisAppSuccessEvent;
	event AdAction RateThisAppFailEvent;
	event AdAction RateThisAppWasOpenEvent;
	/// <summary>
	/// Both icon events pass two ints, the same types RegisterInteractiveIconPlace takes as x and
	/// y.
	/// </summary>
	event AdAction<int, int> InteractiveIconWasShownEvent;
	event AdAction<int, int> InteractiveIconWasHiddenEvent;
	event AdActionString TwitterFollowFailEvent;
	event AdActionString TwitterFollowSuccessEvent;
	event AdActionString TwitterCheckFollowFailEvent;
	event AdAction<string, bool> TwitterCheckFollowSuccessEvent;
	event AdAction FacebookIsInitializedEvent;
	/// <summary>
	/// There are two login completion events. One passes the PMFacebookInfo struct (id and name);
	/// the other passes the ILoginResult from Facebook.Unity.
	/// </summary>
	event AdAction<PMFacebookInfo> FacebookLoginCompletedEvent;
	event AdAction<ILoginResult> FacebookLoginCompletedWithResultEvent;
	event AdAction FacebookLoginFailEvent;
	event AdAction FacebookInviteCompletedEvent;
	event AdAction FacebookInviteFailEvent;
	event AdAction FacebookShareCompletedEvent;
	event AdAction FacebookShareFailEvent;
	event AdAction FacebookAppRequestCompletedEvent;
	event AdAction FacebookAppRequestFailEvent;
	event AdActionString FacebookDeepLinkingEvent;
	event AdAction LaunchAfterFBNotificationEvent;
	/// <summary>
	/// These pass two and three strings, the same shapes as the PushNotificationsDouble and
	/// PushNotificationsParams delegates in PMTypes.
	/// </summary>
	event AdActionDoubleString ReceivePushEvent;
	event AdActionTripleString ReceivePushWithParamsEvent;
	event AdActionString FailToGetRewardEvent;
	event AdAction<string, int> GetRewardSuccessEvent;

	/// <summary>
	/// Same Dictionary&lt;string, PMXmlValue&gt; type that XmlLoadDelegate receives.
	/// LocalParameters maps strings to plain strings instead.
	/// </summary>
	Dictionary<string, PMXmlValue> RemoteParameters { get; }
	List<PMPush> PMPushes { get; }
	Dictionary<string, string> LocalParameters { get; }
	/// <summary>
	/// Readiness is exposed both as this property and as PluginManagerIsReadyEvent. A handler
	/// attached after that event was raised does not receive it, so the property can be read
	/// instead.
	/// </summary>
	bool IsPluginManagerReady { get; }

	void RegisterPush();
	void Initialize();
	/// <summary>
	/// Returns void, unlike IsFacebookInitialized, which returns bool.
	/// </summary>
	void IsInitialized();

	void ShowAdIfPossible(bool rateIsAppAvailable);
	void ShowAdWithVariant(string adVariant, bool alwaysShow);
	void CacheAdWithVariant(string adVariant);
	void ShowCachedAdWithVariant(string adVariant);
	void ShowBanner(BannerPosition bannerPosition);
	void ShowBannerWithVariant(string bannerVariant, BannerPosition bannerPosition);
	void HideBanner();
	bool ShowInteractiveAd();
	void ShowInteractiveAdWithVariant(string variant);
	void HideInteractiveAd();
	void BlockAllAds();
	void UnlockAllAds();

	/// <summary>
	/// Both leaderboard views take LeaderboardTimeScope (all, today, week), not the separate
	/// LeaderboardScope enum.
	/// </summary>
	void ShowLeaderboard(string leaderboardId, LeaderboardTimeScope timeScope);
	void ShowLeaderboards(LeaderboardTimeScope timeScope);
	bool IsAchievementReached(string achievementId);
	void ReportAchievement(string achevemenetId, float percent);
	void ReportAchievementStep(string achevemenetId, int step);
	void ResetAchievements();
	void ShowAchievements();
	void ReportScore(int score, string leaderboardId);
	/// <summary>
	/// Rank and best-score requests return void. Their string results are declared only in the
	/// GetWorldRank and GetBestRank events above.
	/// </summary>
	void GetWorldRank(string leaderboard);
	void GetLeaderboardBestScore(string leaderboardId, LeaderboardTimeScope timeScope);
	string GetGameCenterPlayerName();
	void GameCenterLogIn();
	void GameCenterLogOut();
	bool displayGameCenterIcon { get; }
	bool GameCenterIsSignedIn();

	void InitInapps(string[] keys);
	void BuyInapp(string key);
	/// <summary>
	/// Both BuyInapp forms take the same string key; the second adds an isConsumable flag.
	/// Consuming is the separate ConsumeInapp call.
	/// </summary>
	void BuyInapp(string key, bool isConsumable);
	void ConsumeInapp(string key);
	bool IsInappBought(string key);
	bool InappBoughtForRealMoney(string key);
	bool IsInappLock(string key);
	void RestoreInapps();

	void DisplayAppInStore(string appId);
	void DisplayAppInStore(string appId, string banner);
	void DisplayAppReviewPage(string appId);
	void ShowMoreGames();
	void ShowPopup(string title, string message, string[] buttons);
	void ShowPrompt(string title, string message, string[] placeHolders, bool autocomplete);
	void ShowUpdatePopup();
	/// <summary>
	/// The two four-argument overloads differ only in the last argument: bool isHTML or string
	/// imageUrl. Passing null there selects the imageUrl form, because null cannot convert to bool.
	/// </summary>
	bool ShowMailComposer(string toAddress, string subject, string text, bool isHTML);
	bool ShowMailComposer(string toAddress, string subject, string text, string imageUrl);
	bool ShowMailComposerWithAttachment(string filePathToAttachment, string attachmentMimeType, string attachmentFilename, string toAddress, string subject, string body, bool isHTML);
	bool ShowSMSComposer(string body);
	bool ShowSMSComposer(string[] recipients, string body);
	bool IsSMSAvailable();
	bool IsEmailAvaileable();
	/// <summary>
	/// priceSymbol is an out parameter. Every implementation must assign it before returning, and
	/// the caller receives the symbol apart from the returned price string.
	/// </summary>
	string GetInappPrice(string key, bool getFormattedPrice, out string priceSymbol);
	string GetInappPriceWithoutSpecialCharacters(string key);
	string GetAppLink();
	bool ShowAidemPrompt(bool now);
	bool ShowAidemPrompt(string variant, bool now);
	void RefreshConfig();
	/// <summary>
	/// RefreshConfig(null) does not compile, because null converts to both string and
	/// Dictionary&lt;string, string&gt;. Cast the null to choose an overload.
	/// </summary>
	void RefreshConfig(string configUrl);
	void RefreshConfig(Dictionary<string, string> config);
	bool IsInReview();
	void UnlockInapp(string key);
	void DisableInappUnlocking(string key);

	void ShowVideoManager();
	void StartRecordingVideo();
	void StopRecordingVideo();
	void PlayLastRecordingVideo();
	void TakeThumbnail();
	void LoadThumbnailFromFile(string fileName);
	void VideoSharingModal();
	void PauseRecordingVideo();
	void ResumeRecordingVideo();
	bool IsRecordingVideoPaused();
	bool IsDuringRecordingVideo();
	bool IsRecordingSupported();
	bool IsVideoManagerSupported();
	void SetDisableCoreDevicesForVideoRecording(bool disabled);
	void SetLowMemoryDeviceForVideoRecording(bool state);

	void CheckThatAppsAreInstalled(string[] appIds);
	bool AppIsInstalled(string appId);
	bool IsAnyVideoAdAvaileable(string variant);
	void ShowVideoForCoin(string variant, bool ignoreBlockAllAds);
	void ShowOfferWall(string variant);
	void GetOfferWallPoints(string variant);
	void LogEvent(string eventName, Dictionary<string, string> parameters);
	void LogFiksuEvent(string eventName);
	bool IsOpenGL2Enabled();
	PMDeviceType GetDeviceType();
	string GetDeviceTypeString();

	/// <summary>
	/// Icons are registered either by place (x, y and iconSize) or by scene icon id. Unregistering
	/// a place takes only x and y, and every unregister call takes a float timeToHide.
	/// </summary>
	void RegisterInteractiveIconPlace(int x, int y, int iconSize);
	void RegisterSceneInteractiveIcon(int iconID);
	void UnregisterInteractiveIconPlace(int x, int y, float timeToHide);
	void UnregisterSceneInteractiveIcon(int iconID, float timeToHide);
	void UnregisterAllInteractiveIconPlaces(float timeToHide);
	void UnregisterAllInteractiveIcons(float timeToHide);

	bool CanShowRateThisApp();
	void ShowRateThisApp();
	void CloseRateThisApp();
	bool IsFunctionalityEnableInReview(PMFunctionality functionality);
	bool IsFunctionalityEnable(PMFunctionality functionality);

	void OpenSharePanel(string[] items);
	void OpenSharePanel(string shareMsg, Texture2D tex, string mailTitle);
	/// <summary>
	/// In OpenSharePanel(items, null), null converts to string but not to the Vector2 struct, so
	/// the mailTitle overload is chosen.
	/// </summary>
	void OpenSharePanel(string[] items, string mailTitle);
	void OpenSharePanel(string[] items, Vector2 position);
	void OpenSharePanel(string[] items, string mailTitle, Vector2 position);
	void OpenShareWithGif(string[] items, string gifPath);
	void OpenShareWithGif(string[] items, string gifPath, Vector2 position);
	void ChangeNotificationText(string text);

	void FacebookLogin();
	void FacebookLike();
	void FacebookLike(string fbPageUrl);
	void FacebookLike(PMFBSite site);
	void FacebookInvite(string subject, string inviteMessage, string inviteLink);
	void FacebookInvite(string subject, string inviteMessage, string inviteLink, List<string> toFBUsers);
	void FacebookShare(string subject, string link, string picture, string shareMessage);
	void FacebookShareWithTexture(string subject, string link, Texture2D pictureUrl, string shareMessage);
	void FacebookShareForMacOS(string shareMessage, string shareLink);
	void FacebookShareForMacOS(string subject, string link, string picture, string shareMessage, string redirectUrl);
	void FacebookLogout();
	/// <summary>
	/// The shorter overloads drop parameters first, then httpMethod. The GraphRequest struct
	/// bundles the same four values.
	/// </summary>
	void FacebookGraphRequest(string path, HTTPMethod httpMethod, Dictionary<string, object> parameters, Action<string, object> completionHandler);
	void FacebookGraphRequest(string path, HTTPMethod httpMethod, Action<string, object> completionHandler);
	void FacebookGraphRequest(string path, Action<string, object> completionHandler);
	void FacebookAppRequest(string message, string[] to, string data, string title, string[] excludeIds, int maxRecipents, Action<string, object> completionHandler);
	string FacebookUserId();
	string FacebookAccessToken();
	bool IsFacebookLoggedIn();
	bool IsFacebookInitialized();

	bool CanUserTweet();
	void Tweet(string status);
	void Tweet(string status, string pathToImage);
	void Tweet(string status, string pathToImage, string link);
	void TweetWithTexture(string status, Texture2D texture, string link);
	void TweetWithUrlGraphic(string status, string url, string link);
	void TwitterFollow(string twitterUser);
	void CheckTwitterFollow(string twitterUser);

	void CopyToClipboard(string clipboard);
	string PasteFromClipboard();
	void SetPushNotificationAlert(bool enable);
	bool IsWhatsAppAvailable();
	void SendWhatsAppMessage(string message);

	/// <summary>
	/// SaveGame takes data as byte[], with an optional texture byte[]. LoadGameData returns void;
	/// byte[] appears again in LoadCloudSuccessEvent.
	/// </summary>
	void CheckCloudSaves();
	void ShowSelectUI();
	void SaveGame(string fileName, byte[] data);
	void SaveGame(string fileName, byte[] data, byte[] texture);
	void LoadGameData(string fileName);

	void SendView(string appScreen);
	void SendEvent(string category, string action, string label);
	void SendEvent(string category, string action, string label, long value, string key, string val);
	void SendTiming(string category, long intervalInMilliseconds);
	void SetKey(string key, string value);
	void EnableAdvertisingIdCollection();
	void ClearKey(string key);
	void SetLogLevel(GPLogLevel logLevel);
	void SetDryRun(bool mode);
	/// <summary>
	/// CreateTransaction and CreateItem share transactionId and currencyCode, and both pass money
	/// amounts as float.
	/// </summary>
	void CreateTransaction(string transactionId, string affiliation, float revenue, float tax, float shipping, string currencyCode);
	void CreateItem(string transactionId, string name, string sku, string category, float price, int quantity, string currencyCode);

	void SetInGameplay(bool inGameplay);
	void BlockAdsAfterBuyingInapp();
	/// <summary>
	/// fireDate is a DateTime and the repeat interval a PMCalendarUnit. ScheduleGameNotification
	/// takes no repeat interval.
	/// </summary>
	void ScheduleNotificationForDailyBonus(string message, DateTime fireDate, PMCalendarUnit repeatInterval);
	void ScheduleGameNotification(string message, DateTime fireDate);
	void ClearNotificationForDailyBonus();
	void ClearGameNotifications();
	void GetRewardForCode();
	int GetAvailableIconsCount();
	string GetDeviceLocalization();
	string GetDeviceLanguage();
	void BlockBackFromBackground();
	/// <summary>
	/// Game state uses PMGameState (gameplay, main_menu, store), read back through GetGameState.
	/// </summary>
	void SetGameState(PMGameState state);
	PMGameState GetGameState();
}
