// Stand-in for the Google Play Games plugin: PlayGamesPlatform, a local player whose scores and achievements are kept in memory.
using System;
using System.Collections.Generic;
using System.Reflection;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance;

		public static bool DebugLogEnabled { get; set; }

		readonly PlayGamesClientConfiguration configuration;
		readonly LocalUser user = new LocalUser();
		// The best score on each board (larger is better, the service's default order).
		readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
		readonly Dictionary<string, Achievement> achievements = new Dictionary<string, Achievement>();
		readonly MemorySavedGameClient savedGames = new MemorySavedGameClient();

		// A fresh world (Engine.Reset) is a fresh start of the app: no platform, nobody signed in.
		static PlayGamesPlatform() { Engine.ResetHooks.Add(typeof(PlayGamesPlatform).GetMethod("ResetState", BindingFlags.Static | BindingFlags.NonPublic)); }
		static void ResetState() { instance = null; DebugLogEnabled = false; }

		PlayGamesPlatform(PlayGamesClientConfiguration configuration)
		{
			this.configuration = configuration;
		}

		public static PlayGamesPlatform Instance
		{
			get
			{
				if (instance == null) instance = new PlayGamesPlatform(new PlayGamesClientConfiguration());
				return instance;
			}
		}

		// As the plugin does, only the first configuration counts.
		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			if (instance == null) instance = new PlayGamesPlatform(configuration);
		}

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		// Null until the player has signed in, or when saved games were not enabled.
		public ISavedGameClient SavedGame
		{
			get { return user.authenticated && configuration.IsEnablingSavedGames ? savedGames : null; }
		}

		public ILocalUser localUser { get { return user; } }

		public void SignOut()
		{
			user.authenticated = false;
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!user.authenticated)
			{
				callback(false);
				return;
			}
			long best;
			if (!bestScores.TryGetValue(board, out best) || score > best) bestScores[board] = score;
			callback(true);
		}

		public void LoadScores(string leaderboardID, Action<IScore[]> callback)
		{
			Leaderboard board = new Leaderboard(this) { id = leaderboardID };
			board.LoadScores(ok => callback(board.scores));
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (!user.authenticated)
			{
				callback(false);
				return;
			}
			Achievement achievement;
			if (!achievements.TryGetValue(achievementID, out achievement))
				achievements[achievementID] = achievement = new Achievement { id = achievementID };
			achievement.percentCompleted = Math.Max(achievement.percentCompleted, progress);
			callback(true);
		}

		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			callback(user.authenticated ? new List<IAchievement>(achievements.Values).ToArray() : new IAchievement[0]);
		}

		public IAchievement CreateAchievement() { return new Achievement(); }

		public ILeaderboard CreateLeaderboard() { return new Leaderboard(this); }

		public void ShowAchievementsUI() { ShowUI("achievements"); }

		public void ShowLeaderboardUI() { ShowUI("leaderboards"); }

		public void ShowLeaderboardUI(string leaderboardId) { ShowUI("leaderboard " + leaderboardId); }

		internal static void ShowUI(string what)
		{
			Engine.Output("show ui: " + what);
		}

		class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }
			public string userName { get { return "Player"; } }
			public string id { get { return "local_player"; } }

			// Sign-in always succeeds for the local player.
			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				callback(true);
			}
		}

		class Score : IScore
		{
			public string userID { get; set; }
			public long value;
			public int rank { get; set; }
			public string formattedValue { get { return value.ToString(); } }
		}

		class Achievement : IAchievement
		{
			public string id { get; set; }
			public double percentCompleted;
			public bool completed { get { return percentCompleted >= 100.0; } }
		}

		// Holds the local player's best score, ranked among the scores the board holds (only that
		// one here, so rank 1); with no score the local score has rank 0.
		class Leaderboard : ILeaderboard
		{
			readonly PlayGamesPlatform platform;

			public Leaderboard(PlayGamesPlatform platform) { this.platform = platform; }

			public string id { get; set; }
			public IScore localUserScore { get; private set; }
			public IScore[] scores { get; private set; } = new IScore[0];

			public void LoadScores(Action<bool> callback)
			{
				long best;
				bool signedIn = platform.user.authenticated;
				Score mine = new Score { userID = platform.user.id };
				if (signedIn && platform.bestScores.TryGetValue(id, out best))
				{
					mine.value = best;
					mine.rank = 1;
				}
				localUserScore = mine;
				scores = mine.rank > 0 ? new IScore[] { mine } : new IScore[0];
				callback(signedIn);
			}
		}
	}
}
