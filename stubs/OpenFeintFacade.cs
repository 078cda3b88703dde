// Stand-in for the OpenFeint sign-in and leaderboard service (a sign-in service is not rebuilt):
// Init signs the local player in; each submission, achievement and dashboard call prints one line
// with its arguments. Nothing is sent anywhere.
using System;

namespace OpenFeint
{
	public class OpenFeintFacade
	{
		bool initialized;

		public void Init(string appName, string productKey, string productSecret, string appId)
		{
			initialized = true;
			Console.WriteLine("OpenFeint Init " + appName);
		}

		public bool isInitialized() { return initialized; }
		public bool isUserLoggedIn() { return initialized; }

		public void SubmitHighScore(int score, string text, string leaderboard, bool silent)
		{
			Console.WriteLine("OpenFeint SubmitHighScore " + score + " \"" + text + "\" " + leaderboard);
		}

		public void SubmitScore(string leaderboard, int score) { Console.WriteLine("OpenFeint SubmitScore " + score + " " + leaderboard); }
		public void UnlockAchievement(int achievement) { Console.WriteLine("OpenFeint UnlockAchievement " + achievement); }
		public void OpenDashboard() { Console.WriteLine("OpenFeint OpenDashboard"); }
		public void LaunchDashboard() { Console.WriteLine("OpenFeint LaunchDashboard"); }
	}
}
