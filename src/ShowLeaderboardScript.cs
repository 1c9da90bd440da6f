/*
 * On start, shows the leaderboard only when the ShowLeaderboard pref is 1.
 */
using UnityEngine;

public class ShowLeaderboardScript : MonoBehaviour {
	void Start() {
		if(PlayerPrefs.GetInt("ShowLeaderboard") == 1) {
			LeaderboardIntegration.ShowLeaderboard();
			print(string.Empty);
		}
	}
}
