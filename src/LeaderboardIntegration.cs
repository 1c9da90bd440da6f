using UnityEngine;
using Prime31;

/// <summary>
/// The game service's leaderboards.
/// </summary>
public class LeaderboardIntegration : MonoBehaviour
{
	public event SubmitSucceededEventHandler SubmitSucceeded;

	/// <summary>
	/// Shows the leaderboards to a signed-in player; otherwise signs the player in.
	/// </summary>
	public static void ShowLeaderboard()
	{
		if(PlayGameServices.isSignedIn())
		{
			PlayGameServices.showLeaderboards();
		}
		else
		{
			PlayGameServices.authenticate();
		}
	}
}
