// Stand-in for the Unity engine's Social API (UnityEngine.Social and UnityEngine.SocialPlatforms):
// before a plug-in makes itself Social.Active, the engine's own platform is signed out.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	/// <summary>
	/// Unity's ISocialPlatform has more members, such as LoadScores and ShowAchievementsUI.
	/// </summary>
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	/// <summary>
	/// Unity's GameCenterPlatform has static members, such as
	/// ShowDefaultAchievementCompletionBanner, which this empty class lacks.
	/// </summary>
	public class GameCenterPlatform
	{
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		class SignedOut : ISocialPlatform, ILocalUser
		{
			public ILocalUser localUser { get { return this; } }
			public bool authenticated { get { return false; } }
			public void Authenticate(Action<bool> callback) { callback(false); }
			public void ReportScore(long score, string board, Action<bool> callback) { callback(false); }
			public void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback(false); }
		}

		static ISocialPlatform active;

		public static ISocialPlatform Active
		{
			get { return active ?? (active = new SignedOut()); }
			set { active = value; }
		}

		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
	}
}
