// Stand-in for the Play Games plug-in (GooglePlayGames): no account is to be had here, so sign-in
// (Social.localUser) answers false and the leaderboard UI only prints which board it would open.
using System;

namespace GooglePlayGames {
	public class PlayGamesPlatform {
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform ();

		public static PlayGamesPlatform Activate () {
			return Instance;
		}

		public void ShowLeaderboardUI (string leaderboardId) {
			Console.WriteLine ("ShowLeaderboardUI " + leaderboardId);
		}
	}
}
