// Stand-in for the engine's social API as routed to the sign-in and achievements platform (not the
// platform): there is no sign-in service here, so sign-in answers false and the user is never
// authenticated; the achievement and leaderboard calls print themselves.
using System;

namespace UnityEngine
{
	public static class Social
	{
		public class LocalUser
		{
			public bool authenticated { get { return false; } }

			public void Authenticate(Action<bool> callback)
			{
				callback(false);
			}
		}

		public static readonly LocalUser localUser = new LocalUser();

		public static void ShowAchievementsUI() { Engine.Print("social ShowAchievementsUI"); }

		public static void ShowLeaderboardUI() { Engine.Print("social ShowLeaderboardUI"); }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Engine.Print("social ReportScore " + score + " " + board);
			callback(false);
		}
	}
}
