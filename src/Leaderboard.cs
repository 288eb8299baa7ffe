using UnityEngine;

/// <summary>
/// Signs the player in at Start, and posts and shows the best round through Unity's Social API.
/// </summary>
public class Leaderboard : MonoBehaviour
{
	void Start()
	{
		// Sign in
		Social.localUser.Authenticate((bool success) => { print("Leaderboard sign in: " + success); });
	}

	public void GetLeaderboard()
	{
		Social.ShowLeaderboardUI();
	}

	public void PostScore(int score)
	{
		Social.ReportScore(score, GPGSIds.leaderboard_top_scores, (bool success) => { print("Leaderboard post " + score + ": " + success); });
	}
}
