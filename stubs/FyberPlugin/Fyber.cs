// Stand-in for the Fyber ad plug-in and its ad network. Each request answers through
// FyberCallback on a later frame, never inside Request: an ad, no ad, an error, or nothing at
// all, as Fyber.Network says. A rewarded video or offer wall that is started finishes a few
// seconds later and earns coins, which the next currency answer carries once as DeltaOfCoins;
// an interstitial earns none.
using System;
using UnityEngine;

namespace FyberPlugin
{
	public enum AdFormat { REWARDED_VIDEO, OFFER_WALL, INTERSTITIAL }

	/// <summary>What the ad network answers: an ad, no ad, an error, or nothing at all.</summary>
	public enum NetworkAnswer { Fill, None, Fail, Silent }

	public class Settings
	{
	}

	public class Fyber
	{
		const int VideoCoins = 5, OfferWallCoins = 20, AdFrames = 150;

		public static NetworkAnswer Network;
		static int coinsEarned;

		/// <summary>
		/// The app id is dropped here, the security token in WithSecurityToken too, and Start
		/// returns an empty Settings; the real plug-in hands both to its SDK when it starts.
		/// </summary>
		public static Fyber With(string appId) { return new Fyber(); }
		public Fyber WithSecurityToken(string securityToken) { return this; }
		public Settings Start() { return new Settings(); }

		internal static void Reset()
		{
			Network = NetworkAnswer.Fill;
			coinsEarned = 0;
			FyberCallback.Reset();
		}

		internal static void Answer(AdFormat format)
		{
			var answer = Network;
			if (answer == NetworkAnswer.Fill) Engine.Later(2, () => FyberCallback.Fire(new Ad(format)));
			if (answer == NetworkAnswer.None) Engine.Later(2, () => FyberCallback.Fire(format));
			if (answer == NetworkAnswer.Fail) Engine.Later(2, () => FyberCallback.Fire(RequestError.CONNECTION_ERROR));
		}

		internal static void AnswerCurrency()
		{
			var answer = Network;
			if (answer == NetworkAnswer.Fail) Engine.Later(2, () => FyberCallback.Fire(new VirtualCurrencyErrorResponse()));
			if (answer == NetworkAnswer.Fill || answer == NetworkAnswer.None)
				Engine.Later(2, () =>
				{
					var response = new VirtualCurrencyResponse(coinsEarned);
					coinsEarned = 0;
					FyberCallback.Fire(response);
				});
		}

		internal static void Play(AdFormat format)
		{
			Engine.Log.Add("ad " + format + " started");
			Engine.Later(AdFrames, () =>
			{
				int coins = format == AdFormat.REWARDED_VIDEO ? VideoCoins : format == AdFormat.OFFER_WALL ? OfferWallCoins : 0;
				coinsEarned += coins;
				Engine.Log.Add("ad " + format + " finished, " + coins + " coins earned");
				FyberCallback.Fire(new AdResult());
			});
		}
	}

	public static class FyberCallback
	{
		public static event Action<Ad> AdAvailable;
		public static event Action<AdFormat> AdNotAvailable;
		public static event Action<AdResult> AdFinished;
		public static event Action<RequestError> RequestFail;
		public static event Action<VirtualCurrencyResponse> VirtualCurrencySuccess;
		public static event Action<VirtualCurrencyErrorResponse> VirtualCurrencyError;

		internal static void Fire(Ad ad) { AdAvailable?.Invoke(ad); }
		internal static void Fire(AdFormat format) { AdNotAvailable?.Invoke(format); }
		internal static void Fire(AdResult result) { AdFinished?.Invoke(result); }
		internal static void Fire(RequestError error) { RequestFail?.Invoke(error); }
		internal static void Fire(VirtualCurrencyResponse response) { VirtualCurrencySuccess?.Invoke(response); }
		internal static void Fire(VirtualCurrencyErrorResponse response) { VirtualCurrencyError?.Invoke(response); }

		internal static void Reset()
		{
			AdAvailable = null; AdNotAvailable = null; AdFinished = null;
			RequestFail = null; VirtualCurrencySuccess = null; VirtualCurrencyError = null;
		}
	}

	public class Ad
	{
		readonly AdFormat format;
		internal Ad(AdFormat format) { this.format = format; }
		public void Start() { Fyber.Play(format); }
	}

	public class AdResult
	{
	}

	public class RequestError
	{
		public static readonly RequestError UNABLE_TO_REQUEST_ADS = new RequestError("Unable to request ads");
		internal static readonly RequestError CONNECTION_ERROR = new RequestError("Connection error");

		RequestError(string description) { Description = description; }
		public string Description { get; private set; }
	}

	public class VirtualCurrencyResponse
	{
		internal VirtualCurrencyResponse(double delta) { DeltaOfCoins = delta; }
		public double DeltaOfCoins { get; private set; }
	}

	public class VirtualCurrencyErrorResponse
	{
	}

	public class AdRequester
	{
		readonly AdFormat format;
		protected AdRequester(AdFormat format) { this.format = format; }
		public void Request() { Fyber.Answer(format); }
	}

	public class RewardedVideoRequester : AdRequester
	{
		RewardedVideoRequester() : base(AdFormat.REWARDED_VIDEO) { }
		public static RewardedVideoRequester Create() { return new RewardedVideoRequester(); }
	}

	public class OfferWallRequester : AdRequester
	{
		OfferWallRequester() : base(AdFormat.OFFER_WALL) { }
		public static OfferWallRequester Create() { return new OfferWallRequester(); }
	}

	public class InterstitialRequester : AdRequester
	{
		InterstitialRequester() : base(AdFormat.INTERSTITIAL) { }
		public static InterstitialRequester Create() { return new InterstitialRequester(); }
	}

	public class VirtualCurrencyRequester
	{
		public static VirtualCurrencyRequester Create() { return new VirtualCurrencyRequester(); }
		public void Request() { Fyber.AnswerCurrency(); }
	}

	public class InstallReporter
	{
		readonly string appId;
		InstallReporter(string appId) { this.appId = appId; }
		public static InstallReporter Create(string appId) { return new InstallReporter(appId); }
		public void Report() { Engine.Log.Add("install reported for " + appId); }
	}
}
