// Stand-in for Unity's Social API as the Google Play Games service serves it: a local player is
// signed in, each leaderboard keeps its best score for the run, and the board UI is printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }
			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				Debug.Log("Play Games: signed in as the local player");
				callback(true);
			}
		}

		static LocalUser user = new LocalUser();
		static readonly Dictionary<string, long> best = new Dictionary<string, long>();
		public static ILocalUser localUser => user;

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!best.TryGetValue(board, out long old) || score > old) best[board] = score;
			Debug.Log("Play Games: score " + score + " reported to " + board);
			callback(user.authenticated);
		}

		public static void ShowLeaderboardUI()
		{
			Debug.Log("Play Games: leaderboards" + (best.Count == 0 ? " (no scores)" : ""));
			foreach (KeyValuePair<string, long> board in best) Debug.Log("  " + board.Key + ": " + board.Value);
		}

		internal static void Reset() { user = new LocalUser(); best.Clear(); }
	}
}
