/*
 * Handles a bird being hit by a bullet. Die disables its collider, lets it fall under gravity,
 * plays deathClip and destroys it after 5 seconds. A Duck hit adds rewardScore to both stored
 * scores, adds rewardSeconds through GamePlay and can move the player. An Other hit shows the
 * warning panel and counts toward game over.
 */
using UnityEngine;

public class Activity : MonoBehaviour {
	public AnimationClip deathClip;
	public int rewardScore;
	public int rewardSeconds;

	public bool IsAlive {
		get;
		set;
	}

	public void Die() {
		IsAlive = false;

		GetComponent<BoxCollider>().enabled = false;
		GetComponent<Rigidbody>().useGravity = true;
		GetComponent<Animation>().clip = deathClip;
		GetComponent<Animation>().Play();
		Destroy(gameObject, 5);
	}

	public static int OtherBirdsKilled;

	void OnCollisionEnter(Collision surface) {
		if(surface.transform.tag == "Bullet") {
			if(transform.tag == "Duck") {
				Die();
				PlayerPrefs.SetInt("CurrentScore", PlayerPrefs.GetInt("CurrentScore") + rewardScore);
				PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + rewardScore);
				GameObject.Find("GamePlay").GetComponent<GamePlay>().IncrementElapsedTimeBy(rewardSeconds);
				
				// Moves the player each time CurrentScore lands on a multiple of
				// changePositionAfterKill * 5; with a value of 2, that happens at scores 10, 20
				// and 30.
				if(PlayerPrefs.GetInt("CurrentScore") %
				(GameObject.Find("GamePlay").GetComponent<GamePlay>().changePositionAfterKill * 5) == 0) {
					GameObject.FindWithTag("Player").GetComponent<Player>().NextPosition();
				}
			}
			else if(transform.tag == "Other") {
				Die();
				TransitionManager.GetChild("Canvas", "WarningInfo").SetActive(true);
				OtherBirdsKilled++;

				// The static count is shared by every bird. It resets on the fourth kill, and
				// GamePlay.Start zeroes it for a new game.
				if(OtherBirdsKilled >= 4) {
					PlayerPrefs.SetInt("GameOverStatus", 0);
					PlayerPrefs.Save();
					TransitionManager.GameOver();
					TransitionManager.TimePause();
					TransitionManager.GetChild("Canvas", "WarningInfo").SetActive(false);
					OtherBirdsKilled = 0;
				}
			}
		}
	}
}
