// Stand-in for Google Play Games: sign-in, sign-out and in-memory leaderboards, no service behind it.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace GooglePlayGames {

	public class PlayGamesPlatform : ISocialPlatform {
		static PlayGamesPlatform instance;
		readonly LocalUser user = new LocalUser ();
		readonly Dictionary<string, List<long>> boards = new Dictionary<string, List<long>> ();

		public static bool DebugLogEnabled { get; set; }

		public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform ()); } }

		/// <summary>
		/// Makes Play Games the platform that Social forwards to.
		/// </summary>
		public static PlayGamesPlatform Activate () {
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return user; } }

		public void SignOut () { user.SetAuthenticated (false); }

		/// <summary>
		/// Keeps the score on the board of that id; refused while signed out or without an id.
		/// </summary>
		public void ReportScore (long score, string board, Action<bool> callback) {
			bool accepted = user.authenticated && !string.IsNullOrEmpty (board);
			if (accepted) {
				if (!boards.ContainsKey (board)) {
					boards[board] = new List<long> ();
				}
				boards[board].Add (score);
			}
			callback (accepted);
		}

		public void ShowLeaderboardUI () {
			foreach (string board in boards.Keys) {
				ShowLeaderboardUI (board);
			}
		}

		public void ShowLeaderboardUI (string boardId) {
			List<long> scores;
			boards.TryGetValue (boardId, out scores);
			Console.WriteLine ("leaderboard " + boardId + ": " + string.Join (", ", scores ?? new List<long> ()));
		}
	}
}
