// Stand-in for the Play Games plugin's platform, the sign-in and leaderboard service that no package
// registry serves. One local player signs in at once, and each leaderboard keeps its best score here.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Instance { get; private set; }

		/// <summary>The best score reported to each leaderboard id.</summary>
		public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

		public static void InitializeInstance(PlayGamesClientConfiguration config)
		{
			if (Instance == null)
				Instance = new PlayGamesPlatform();
		}

		/// <summary>Makes this the platform that Social passes its calls to.</summary>
		public static PlayGamesPlatform Activate()
		{
			InitializeInstance(null);
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return this; } }

		public void Authenticate(Action<bool> callback)
		{
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			long best;
			if (!Scores.TryGetValue(board, out best) || score > best)
				Scores[board] = score;
			callback(true);
		}

		public void ShowLeaderboardUI()
		{
			Console.WriteLine("Leaderboard:" + (Scores.Count == 0 ? " no scores yet" : ""));
			foreach (var s in Scores)
				Console.WriteLine("  " + s.Key + ": " + s.Value);
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
		}
	}

	public interface OnStateLoadedListener
	{
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation
	{
	}

	public class TurnBasedMatch
	{
	}
}
