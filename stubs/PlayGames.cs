// Stand-in for the Play Games service and the engine's Social calls that reach it, not the real
// plug-in: sign-in, leaderboards and achievements kept in memory for this run, no network.
using System;
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform {
		public static bool DebugLogEnabled;
		public bool signedIn;
		public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

		public static void Activate() => UnityEngine.Social.Active ??= new PlayGamesPlatform();
	}
}

namespace GooglePlayGames.BasicApi { }

namespace UnityEngine.SocialPlatforms {
	public interface IScore {
		string userID { get; }
		string formattedValue { get; }
		DateTime date { get; }
	}

	public class LocalUser {
		public string id = Environment.UserName;

		// Answers false until the platform is activated.
		public void Authenticate(Action<bool> callback) {
			if (Social.Active != null) Social.Active.signedIn = true;
			callback(Social.Active != null);
		}
	}
}

namespace UnityEngine {
	public static class Social {
		public static PlayGamesPlatform Active;
		public static readonly LocalUser localUser = new LocalUser();
		static bool signedIn => Active != null && Active.signedIn;

		// A leaderboard keeps the player's best score.
		public static void ReportScore(long score, string board, Action<bool> callback) {
			if (signedIn) Active.scores[board] = Math.Max(score, Active.scores.GetValueOrDefault(board, long.MinValue));
			callback(signedIn);
		}

		// 100 percent unlocks the achievement; progress never goes back.
		public static void ReportProgress(string id, double progress, Action<bool> callback) {
			if (signedIn) Active.achievements[id] = Math.Max(progress, Active.achievements.GetValueOrDefault(id));
			callback(signedIn);
		}

		public static void LoadScores(string board, Action<IScore[]> callback) =>
			callback(signedIn && Active.scores.TryGetValue(board, out long value)
				? new IScore[] { new Score { userID = localUser.id, value = value, date = DateTime.Now } } : new IScore[0]);

		// The service's screens: a console line each.
		public static void ShowLeaderboardUI() {
			foreach (var board in Active.scores) Debug.Log($"leaderboard {board.Key}: {localUser.id} {board.Value}");
		}

		public static void ShowAchievementsUI() {
			foreach (var a in Active.achievements) Debug.Log($"achievement {a.Key}: {a.Value}%{(a.Value >= 100 ? " unlocked" : "")}");
		}

		class Score : IScore {
			public string userID { get; set; }
			public long value;
			public string formattedValue => value.ToString();
			public DateTime date { get; set; }
		}
	}
}
