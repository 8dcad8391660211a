/*
 * Wraps Unity's Social API. Start signs in the local user, and the other methods send the best
 * score and the best level to two different leaderboards, open the built-in leaderboard and
 * achievement screens, and mark an achievement as fully done, with every result only logged.
 */
using UnityEngine;

/// <summary>
/// Leaderboards and achievements through Social; signs the player in when it starts.
/// </summary>
public class RaldaraSocialEngine : MonoBehaviour
{

	#region Methods
	void Start ()
	{
		// The report calls neither wait for nor check this sign-in.
		Social.localUser.Authenticate ((bool success) => {
			Debug.Log ("Social: sign in " + (success ? "succeeded" : "failed"));
		});
	}


	public void ReportBestScore (int bestScore)
	{
		Social.ReportScore (bestScore, GPGSIds.leaderboard_extra_color__best_score, (bool success) => {
			Debug.Log ("Social: best score " + bestScore + " reported: " + success);
		});
	}


	public void ReportBestLevel (int bestLevel)
	{
		Social.ReportScore (bestLevel, GPGSIds.leaderboard_extra_color__lvl, (bool success) => {
			Debug.Log ("Social: best level " + bestLevel + " reported: " + success);
		});
	}


	public void ShowLeaderboard ()
	{
		Social.ShowLeaderboardUI ();
	}


	public void ShowAchievements ()
	{
		Social.ShowAchievementsUI ();
	}


	// 100.0: the achievement is complete
	public void ReportAchievement (string achievementID)
	{
		Social.ReportProgress (achievementID, 100.0, (bool success) => {
			Debug.Log ("Social: achievement " + achievementID + " reported: " + success);
		});
	}
	#endregion
}
