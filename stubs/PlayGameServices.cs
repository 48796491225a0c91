// Stand-in for the Google Play Games plug-in (sign-in, leaderboards, achievements): no account and
// no network; it starts signed out, signs in when asked and keeps what it is sent on this machine.
using System.Collections.Generic;
using UnityEngine;

public static class PlayGameServices
{
	static bool signedIn;

	// Best score per leaderboard, and each achievement unlock it was sent
	public static readonly Dictionary<string, long> scores = new Dictionary<string, long> ();
	public static readonly List<string> achievements = new List<string> ();

	public static void authenticate () { signedIn = true; }
	public static void signOut () { signedIn = false; }
	public static bool isSignedIn () { return signedIn; }

	public static void submitScore (string leaderboardId, long score)
	{
		if (!scores.ContainsKey (leaderboardId) || scores[leaderboardId] < score)
			scores[leaderboardId] = score;
	}

	public static void unlockAchievement (string achievementId, bool showsCompletionNotification) { achievements.Add (achievementId); }

	public static void showLeaderboards ()
	{
		foreach (KeyValuePair<string, long> pair in scores)
			Debug.Log ("PlayGameServices leaderboard " + pair.Key + ": " + pair.Value);
		Debug.Log ("PlayGameServices: leaderboards shown (" + scores.Count + ")");
	}

	public static void showAchievements ()
	{
		Debug.Log ("PlayGameServices: achievements shown (" + achievements.Count + "): " + string.Join (", ", achievements));
	}
}
