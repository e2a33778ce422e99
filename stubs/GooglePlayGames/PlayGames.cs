// Stand-in for the Google Play Games plugin: the local player signs in at once; achievements and
// scores reported are kept, and the achievements and leaderboard screens print them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesLocalUser
	{
		public bool authenticated { get; private set; }
		public string userName { get { return authenticated ? "Local Player" : ""; } }
		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Debug.Log("Google Play Games: signed in as " + userName);
			callback(true);
		}
	}

	public class PlayGamesPlatform
	{
		static PlayGamesPlatform instance;
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }
		public static PlayGamesPlatform Activate() { return Instance; }

		public readonly PlayGamesLocalUser localUser = new PlayGamesLocalUser();
		public readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();
		public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

		// Forgets the session, as a new run of the program does.
		public static void Reset() { instance = null; }

		public void ReportProgress(string achievementId, double progress, Action<bool> callback)
		{
			Keep(Achievements, achievementId, progress, "achievement " + achievementId + " at " + progress + "%", callback);
		}

		public void ReportScore(long score, string leaderboardId, Action<bool> callback)
		{
			Keep(Scores, leaderboardId, score, "score " + score + " on " + leaderboardId, callback);
		}

		// A signed-in player's report is kept at its best value; a signed-out one fails.
		void Keep<T>(Dictionary<string, T> kept, string id, T value, string what, Action<bool> callback) where T : IComparable<T>
		{
			if (!localUser.authenticated)
			{
				callback(false);
				return;
			}
			T old;
			if (!kept.TryGetValue(id, out old) || value.CompareTo(old) > 0)
				kept[id] = value;
			Debug.Log("Google Play Games: " + what);
			callback(true);
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("Google Play Games: achievements (" + Achievements.Count + ")");
			foreach (KeyValuePair<string, double> a in Achievements)
				Debug.Log("  " + a.Key + ": " + a.Value + "%");
		}

		public void ShowLeaderboardUI()
		{
			Debug.Log("Google Play Games: leaderboards (" + Scores.Count + ")");
			foreach (KeyValuePair<string, long> s in Scores)
				Debug.Log("  " + s.Key + ": " + s.Value);
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum DataSource { ReadCacheOrNetwork, ReadNetworkOnly }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum ConflictResolutionStrategy { UseLongestPlaytime, UseOriginal, UseUnmerged }
}
