// Stand-in for the Google Play Games plug-in and its sign-in and leaderboard service: Activate
// makes it Social.Active, Authenticate signs in, ReportScore keeps the best score per leaderboard,
// ReportProgress unlocks an achievement, ShowLeaderboardUI prints the board.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public struct PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
		}
	}
}

namespace GooglePlayGames
{
	using GooglePlayGames.BasicApi;

	public class PlayGamesUserProfile
	{
		protected PlayGamesUserProfile(string displayName, string playerId, string avatarUrl) { }
	}

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Instance { get; private set; }
		readonly Dictionary<string, long> best = new Dictionary<string, long>();
		bool signedIn;

		public static void InitializeInstance(PlayGamesClientConfiguration configuration) { Instance = new PlayGamesPlatform(); }

		public static PlayGamesPlatform Activate()
		{
			if (Instance == null) Instance = new PlayGamesPlatform();
			Social.Active = Instance;
			return Instance;
		}

		internal static void Reset() { Instance = null; }

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signedIn; } }

		public void Authenticate(Action<bool> callback)
		{
			// Sign-in here always succeeds at once, with the callback run before Authenticate
			// returns; the real platform goes through the Play Games service and can report false.
			signedIn = true;
			Engine.Log.Add("signed in to Play Games");
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (signedIn)
			{
				best[board] = Math.Max(score, best.TryGetValue(board, out var b) ? b : 0);
				Engine.Log.Add("score " + score + " reported to " + board);
			}
			callback(signedIn);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (signedIn && progress >= 100) Engine.Log.Add("achievement unlocked " + achievementID);
			callback(signedIn);
		}

		public void ShowLeaderboardUI(string board)
		{
			Engine.Log.Add("leaderboard " + board + ": " + (best.TryGetValue(board, out var b) ? "best " + b : "no score"));
		}
	}
}
