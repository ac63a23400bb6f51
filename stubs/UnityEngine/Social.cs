// Stand-in for the Unity engine (not Unity): the Social API (UnityEngine.SocialPlatforms), whose calls go to the active platform.
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SocialPlatforms;

// The service stand-ins keep static state (the platform, the rewarded video) that Engine.Reset clears
// through Engine.ResetHooks.
[assembly: InternalsVisibleTo("GooglePlayGames")]
[assembly: InternalsVisibleTo("GoogleMobileAds")]

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string userName { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}

	public interface IScore
	{
		string userID { get; }
		string formattedValue { get; }
		int rank { get; }
	}

	public interface IAchievement
	{
		string id { get; set; }
		bool completed { get; }
	}

	public interface ILeaderboard
	{
		string id { get; set; }
		void LoadScores(Action<bool> callback);
		IScore localUserScore { get; }
		IScore[] scores { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void LoadScores(string leaderboardID, Action<IScore[]> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void LoadAchievements(Action<IAchievement[]> callback);
		IAchievement CreateAchievement();
		ILeaderboard CreateLeaderboard();
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}

namespace UnityEngine
{
	public static class Social
	{
		// Set by the service plugin's Activate; before that there is no platform to create boards on.
		public static ISocialPlatform Active { get; set; }

		static Social() { Engine.ResetHooks.Add(typeof(Social).GetMethod("ResetState", BindingFlags.Static | BindingFlags.NonPublic)); }
		/// <summary>
		/// Active starts as null and goes back to null on reset, unlike Unity, which starts with
		/// its own local platform; until a plugin sets it, every call here but CreateAchievement
		/// and CreateLeaderboard throws a NullReferenceException.
		/// </summary>
		static void ResetState() { Active = null; }

		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void LoadScores(string leaderboardID, Action<IScore[]> callback) { Active.LoadScores(leaderboardID, callback); }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
		public static void LoadAchievements(Action<IAchievement[]> callback) { Active.LoadAchievements(callback); }
		public static IAchievement CreateAchievement() { return Active?.CreateAchievement(); }
		public static ILeaderboard CreateLeaderboard() { return Active?.CreateLeaderboard(); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
	}
}
