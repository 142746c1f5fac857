using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using ChartboostSDK;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using Pathfinding.Serialization.JsonFx;

namespace NeocortexData
{
	/// <summary>
	/// The ad mediator. Its settings (NeocortexSettings.json in Resources) give, for each ad type, the
	/// order in which the channels are asked, and the Flurry id. A game event asks the first channel of
	/// its ad type; the channel's result comes back through NCAdsEventHandler (or the SDK's own
	/// callbacks): a failure hands the request to the next channel, a success ends it.
	/// </summary>
	public class Neocortex : IBannerAdListener, IInterstitialAdListener
	{
		/// <summary>
		/// BANNER asks for a banner, AdPlacement_rewarded_video for a video, every other placement for a
		/// full screen ad.
		/// </summary>
		public enum AdPlacement { BANNER, INTERSTITIAL, LOADING, MainMenu, RewardScreen, GAMEOVER_MENU, AdPlacement_rewarded_video }

		public const string settingsFile = "NeocortexSettings.json";
		private const string admobBannerId = "YOUR_ADMOB_BANNER_ID";
		private const string admobFullId = "YOUR_ADMOB_INTERSTITIAL_ID";

		public static Neocortex mInstance;
		public static string flurryID;
		public static AdPlacement requestedAdPosition;
		/// <summary>Set by the Appodeal callbacks; NCAdsEventHandler's timers fail a load that set neither.</summary>
		public static bool appodealBannerSuccess, appodealBannerFailed, appodealFullscreenSuccess, appodealFullscreenFailed;

		public bool isInternetAvailable;
		public NeocortexFallBack fallBack = new NeocortexFallBack();
		public string fbAdview = "YOUR_FB_BANNER_PLACEMENT_ID";
		public string fbInterstitialview = "YOUR_FB_INTERSTITIAL_PLACEMENT_ID";
		public int fb_banner_position = FBBanner.BOTTOM;
		public BannerView admobBannerView;
		public InterstitialAd admobFullView;

		private WWW settingsRequest;
		private bool httpDone;
		private Dictionary<string, List<string>> order = new Dictionary<string, List<string>>();
		/// <summary>Per ad type: a request is waiting for the channel at the type's last fallback order.</summary>
		private bool[] pending = new bool[5];

		private class Settings
		{
			public string flurryID;
			public Dictionary<string, List<string>> order;
		}

		public static Neocortex getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new Neocortex();
				// Set here too, because a channel may answer before NCAdsEventHandler's Start runs.
				NCAdsEventHandler._mInstance = mInstance;
				mInstance.settingsRequest = new WWW("file://" + Path.Combine(Resources.Root, settingsFile));
			}
			return mInstance;
		}

		/// <summary>
		/// True once the settings fetch has ended, worked or not. The first call after it ends reads the
		/// settings and starts the Flurry session.
		/// </summary>
		public bool isHttpDone()
		{
			if (!httpDone && settingsRequest.isDone)
			{
				httpDone = true;
				isInternetAvailable = settingsRequest.error == null;
				if (isInternetAvailable)
				{
					Settings settings = JsonReader.Deserialize<Settings>(settingsRequest.text);
					flurryID = settings.flurryID;
					order = settings.order;
					FlurryAgent.Instance.init(flurryID);
					FlurryAgent.Instance.onStartSession(flurryID);
				}
				else
				{
					Debug.Log("Neocortex settings not fetched: " + settingsRequest.error);
				}
			}
			return httpDone;
		}

		public static void onMainMenuG(AdPlacement placement) { request(placement); }
		public static void onPlayingG(AdPlacement placement) { request(placement); }
		public static void onPauseMenuG(AdPlacement placement) { request(placement); }
		public static void onGameoverG(AdPlacement placement) { request(placement); }

		public static void onCustomEventG(string eventName, AdPlacement placement)
		{
			Debug.Log("Neocortex event " + eventName);
			request(placement);
		}

		public static void showMoreAppsG()
		{
			getInstance().start(NeocortexFallBack.AdTypeEnum.AdTypeMore);
		}

		private static void request(AdPlacement placement)
		{
			requestedAdPosition = placement;
			getInstance().start(placement == AdPlacement.BANNER ? NeocortexFallBack.AdTypeEnum.AdTypeBanner
				: placement == AdPlacement.AdPlacement_rewarded_video ? NeocortexFallBack.AdTypeEnum.AdTypeVideo
				: NeocortexFallBack.AdTypeEnum.AdTypeFull);
		}

		/// <summary>A new request of the type: its fallback state starts again at the first channel.</summary>
		private void start(NeocortexFallBack.AdTypeEnum type)
		{
			if (!isHttpDone())
			{
				Debug.Log("Devfallback>> settings not arrived, no " + type);
				return;
			}
			setFallBack(type, -1, false);
			pending[(int)type] = true;
			askNext(type);
		}

		/// <summary>A failure of the channel being asked for the type hands the request to the next one.</summary>
		public void HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum channel, NeocortexFallBack.AdTypeEnum type, AdPlacement position)
		{
			if (!isAsking(channel, type))
				return;
			requestedAdPosition = position;
			askNext(type);
		}

		/// <summary>A success of the channel being asked for the type ends the request.</summary>
		public void HandleAdSuccess(NeocortexFallBack.AdChannelEnum channel, NeocortexFallBack.AdTypeEnum type)
		{
			if (isAsking(channel, type))
			{
				Debug.Log("Devfallback>> " + channel + " served " + type);
				pending[(int)type] = false;
			}
		}

		private bool isAsking(NeocortexFallBack.AdChannelEnum channel, NeocortexFallBack.AdTypeEnum type)
		{
			int lastOrder = getLastOrder(type);
			return pending[(int)type] && lastOrder >= 0 && channelOf(channels(type)[lastOrder]) == channel;
		}

		private void askNext(NeocortexFallBack.AdTypeEnum type)
		{
			List<string> list = channels(type);
			int next = getLastOrder(type) + 1;
			if (next >= list.Count)
			{
				// Past the last channel: the fallback failed and nothing more is asked.
				Debug.Log("Devfallback>> every channel failed for " + type);
				setFallBack(type, next - 1, true);
				pending[(int)type] = false;
				return;
			}
			setFallBack(type, next, false);
			Debug.Log("Devfallback>> asking " + list[next] + " for " + type);
			ask(channelOf(list[next]), type);
		}

		private List<string> channels(NeocortexFallBack.AdTypeEnum type)
		{
			List<string> list;
			return order != null && order.TryGetValue(type.ToString().Substring(6), out list) ? list : new List<string>();
		}

		private static NeocortexFallBack.AdChannelEnum channelOf(string name)
		{
			return (NeocortexFallBack.AdChannelEnum)Enum.Parse(typeof(NeocortexFallBack.AdChannelEnum), "AdChannel" + name);
		}

		/// <summary>Asks the channel's SDK to load (and show) an ad of the type; its answer comes back later.</summary>
		private void ask(NeocortexFallBack.AdChannelEnum channel, NeocortexFallBack.AdTypeEnum type)
		{
			NCAdsEventHandler handler = NCAdsEventHandler.instance;
			bool banner = type == NeocortexFallBack.AdTypeEnum.AdTypeBanner, full = type == NeocortexFallBack.AdTypeEnum.AdTypeFull;
			if (handler == null)
			{
				Debug.Log("Devfallback>> no NCAdsEventHandler to hear " + channel);
				pending[(int)type] = false;
			}
			else if (channel == NeocortexFallBack.AdChannelEnum.AdChannelAdMob && banner)
			{
				if (admobBannerView != null)
					admobBannerView.Destroy();
				admobBannerView = new BannerView(admobBannerId, AdSize.SmartBanner, AdPosition.Bottom);
				admobBannerView.OnAdLoaded += handler.HandleAdMobBannerAdLoaded;
				admobBannerView.OnAdFailedToLoad += handler.HandleAdMobBannerAdFailedToLoad;
				admobBannerView.LoadAd(new AdRequest.Builder().Build());
			}
			else if (channel == NeocortexFallBack.AdChannelEnum.AdChannelAdMob && full)
			{
				admobFullView = new InterstitialAd(admobFullId);
				admobFullView.OnAdLoaded += handler.HandleAdMobFullAdLoaded;
				admobFullView.OnAdFailedToLoad += handler.HandleAdMobFullAdFailedToLoad;
				admobFullView.LoadAd(new AdRequest.Builder().Build());
			}
			else if (channel == NeocortexFallBack.AdChannelEnum.AdChannelFb && banner)
				FBBanner.LoadAd(fbAdview);
			else if (channel == NeocortexFallBack.AdChannelEnum.AdChannelFb && full)
				FBFullScreen.LoadAd(fbInterstitialview);
			else if (channel == NeocortexFallBack.AdChannelEnum.AdChannelAppLovin && banner)
			{
				// The plug-in's banner failure is only logged; the handler's timer reports it.
				handler.startTimerApplovin();
				AppLovin.ShowAd(AppLovin.AD_POSITION_CENTER, AppLovin.AD_POSITION_BOTTOM);
			}
			else if (channel == NeocortexFallBack.AdChannelEnum.AdChannelAppLovin && full)
			{
				AppLovin.PreloadInterstitial();
				if (AppLovin.HasPreloadedInterstitial())
					AppLovin.ShowInterstitial();
			}
			else if (channel == NeocortexFallBack.AdChannelEnum.AdChannelAppLovin && type == NeocortexFallBack.AdTypeEnum.AdTypeVideo)
			{
				// No rewarded result reaches the handler's mediator calls, so readiness decides here.
				if (!AppLovin.IsIncentInterstitialReady())
					AppLovin.LoadRewardedInterstitial();
				if (AppLovin.IsIncentInterstitialReady())
				{
					HandleAdSuccess(channel, type);
					AppLovin.ShowRewardedInterstitial();
				}
				else
					HandleAdFailedFallBack(channel, type, requestedAdPosition);
			}
			else if (channel == NeocortexFallBack.AdChannelEnum.AdChannelAppodeal && banner)
			{
				appodealBannerSuccess = appodealBannerFailed = false;
				Appodeal.setBannerCallbacks(this);
				handler.startTimerAppodealBanner();
				Appodeal.show(Appodeal.BANNER_BOTTOM);
			}
			else if (channel == NeocortexFallBack.AdChannelEnum.AdChannelAppodeal && full)
			{
				appodealFullscreenSuccess = appodealFullscreenFailed = false;
				Appodeal.setInterstitialCallbacks(this);
				handler.startTimerAppodealFullscreen();
				Appodeal.show(Appodeal.INTERSTITIAL);
			}
			else if (channel == NeocortexFallBack.AdChannelEnum.AdChannelChartboost && full)
			{
				Chartboost.didDisplayInterstitial -= handler.showInterstitial;
				Chartboost.didDisplayInterstitial += handler.showInterstitial;
				Chartboost.didFailToLoadInterstitial -= handler.didFailToLoadInterstitial;
				Chartboost.didFailToLoadInterstitial += handler.didFailToLoadInterstitial;
				Chartboost.showInterstitial(CBLocation.Default);
			}
			else if ((channel == NeocortexFallBack.AdChannelEnum.AdChannelMLSelf || channel == NeocortexFallBack.AdChannelEnum.AdChannelNordaro) && type != NeocortexFallBack.AdTypeEnum.AdTypeVideo)
				HouseAds.Load(channel.ToString().Substring(9), banner ? "Banner" : full ? "FullScreen" : "More");
			else
			{
				Debug.Log("Devfallback>> " + channel + " has no " + type);
				HandleAdFailedFallBack(channel, type, requestedAdPosition);
			}
		}

		#region Appodeal callbacks

		public void onBannerLoaded()
		{
			appodealBannerSuccess = true;
			HandleAdSuccess(NeocortexFallBack.AdChannelEnum.AdChannelAppodeal, NeocortexFallBack.AdTypeEnum.AdTypeBanner);
		}

		public void onBannerFailedToLoad()
		{
			appodealBannerFailed = true;
			HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelAppodeal, NeocortexFallBack.AdTypeEnum.AdTypeBanner, requestedAdPosition);
		}

		public void onInterstitialLoaded()
		{
			appodealFullscreenSuccess = true;
			HandleAdSuccess(NeocortexFallBack.AdChannelEnum.AdChannelAppodeal, NeocortexFallBack.AdTypeEnum.AdTypeFull);
		}

		public void onInterstitialFailedToLoad()
		{
			appodealFullscreenFailed = true;
			HandleAdFailedFallBack(NeocortexFallBack.AdChannelEnum.AdChannelAppodeal, NeocortexFallBack.AdTypeEnum.AdTypeFull, requestedAdPosition);
		}

		#endregion

		#region fallback state per ad type

		private int getLastOrder(NeocortexFallBack.AdTypeEnum type)
		{
			switch (type)
			{
				case NeocortexFallBack.AdTypeEnum.AdTypeBanner: return fallBack.getLastBannerFallBackOrder();
				case NeocortexFallBack.AdTypeEnum.AdTypeFull: return fallBack.getLastFullFallBackOrder();
				case NeocortexFallBack.AdTypeEnum.AdTypeMore: return fallBack.getLastMoreFallBackOrder();
				default: return fallBack.getLastVideoFallBackOrder();
			}
		}

		private void setFallBack(NeocortexFallBack.AdTypeEnum type, int lastOrder, bool failed)
		{
			switch (type)
			{
				case NeocortexFallBack.AdTypeEnum.AdTypeBanner: fallBack.setLastBannerFallBackOrder(lastOrder); fallBack.setIsBannerFallBackFailed(failed); break;
				case NeocortexFallBack.AdTypeEnum.AdTypeFull: fallBack.setLastFullFallBackOrder(lastOrder); fallBack.setIsFullFallBackFailed(failed); break;
				case NeocortexFallBack.AdTypeEnum.AdTypeMore: fallBack.setLastMoreFallBackOrder(lastOrder); fallBack.setIsMoreFallBackFailed(failed); break;
				default: fallBack.setLastVideoFallBackOrder(lastOrder); fallBack.setIsVideoFallBackFailed(failed); break;
			}
		}

		#endregion
	}
}
