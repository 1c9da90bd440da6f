/*
 * Calls LeaderboardIntegration.ShowLeaderboard once, delay seconds after this object starts.
 */
using UnityEngine;

public class Invoker : MonoBehaviour {
	public float delay;
	bool update = true;
	
	void Start() {
		Invoke("InvokeLeaderboard", delay);
	}
	
	void InvokeLeaderboard() {
		LeaderboardIntegration.ShowLeaderboard();
	}
}
