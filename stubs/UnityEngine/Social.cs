// Stand-in for the Unity engine: the Social API, which forwards to the active platform.
using System;

namespace UnityEngine {

	public static class Social {
		public static SocialPlatforms.ISocialPlatform Active { get; set; }

		public static SocialPlatforms.ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore (long score, string board, Action<bool> callback) { Active.ReportScore (score, board, callback); }

		public static void ShowLeaderboardUI () { Active.ShowLeaderboardUI (); }
	}
}

namespace UnityEngine.SocialPlatforms {

	public interface ILocalUser {
		bool authenticated { get; }

		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }

		void ReportScore (long score, string board, Action<bool> callback);

		void ShowLeaderboardUI ();
	}
}

namespace UnityEngine.SocialPlatforms.Impl {

	/// <summary>
	/// A local user with no account behind it: Authenticate signs in at once.
	/// </summary>
	public class LocalUser : ILocalUser {
		public bool authenticated { get; private set; }

		public void Authenticate (Action<bool> callback) {
			authenticated = true;
			callback (true);
		}

		public void SetAuthenticated (bool value) { authenticated = value; }
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter {

	/// <summary>
	/// Apple's platform, which MainMenueGuiScript names and nothing here uses.
	/// </summary>
	public class GameCenterPlatform {
	}
}
