/*
 * Handles a bullet hitting a bird: it enables gravity, plays fallAnim, then plays deathAnim two
 * seconds later, and calls death with Duck or Other according to the bird's tag. The update flag
 * makes death act only once per bird, which is then destroyed after 5 seconds. A Duck kill gives
 * rewards and may unlock the next state, while an Other kill raises the static WarningCounter.
 */
using UnityEngine;

public class InfinityDuck : MonoBehaviour {
	public string fallAnim;
	public string deathAnim;
	GameObject myEffect;
	bool update = true;
	public static int WarningCounter;
	
	void OnCollisionEnter(Collision surface) {
		if(surface.transform.tag == "Bullet") {
			// Any tag other than Other takes the duck path, and the bullet is detached from its
			// parent first.
			if(transform.tag != "Other") {
				surface.transform.parent = null;
				GetComponent<Rigidbody>().useGravity = true;
				myEffect = (GameObject)Resources.Load("Prefab/MyEffect");
				Invoke("gethit", 0);
				death("Duck");
			}
			else {
				GetComponent<Rigidbody>().useGravity = true;
				GetComponent<SphereCollider>().enabled = false;
				Invoke("gethit", 0);
				death("Other");
			}
		}
	}
	
	/// <summary>
	/// Invoked with zero delay from the collision; it schedules flydeath so the death pose follows
	/// the fall two seconds later.
	/// </summary>
	void gethit() {
		GetComponent<Animation>().Play(fallAnim, PlayMode.StopAll);
		Invoke("flydeath", 2.0f);
	}
	
	void flydeath() {
		GetComponent<Animation>().Play(deathAnim, PlayMode.StopAll);
	}

	void death(string tag) {
		if(update == true) {
			if(tag == "Other") {
				// Warnings count only outside wave mode. The fourth resets the counter to 0 and ends
				// the game.
				if(GameObject.Find("GamePlay").GetComponent<GamePlay>().waveMode == false) {
					WarningCounter++;
					TransitionManager.GetChild("Canvas", "WarningInfo").SetActive(true);
					if(WarningCounter >= 4) {
						WarningCounter = 0;
						GameOver();
					}
				}
			}
			
			if(tag == "Duck") {
				Adjustment.RewardScore(15);
				Adjustment.RewardTotalScore(15);
				Adjustment.RewardTime(8);
				
				Variable.InfinityDucksKilled++;
				
				// States missing from the table, such as 6 or 12, keep the 105 default.
				int CurrentScoreReq = 105;
				int CurrentState = PlayerPrefs.GetInt("StateLevel");
				
				if(CurrentState == 1) {
					CurrentScoreReq = 105;
				}
				else if(CurrentState == 2) {
					CurrentScoreReq = 210;
				}
				else if(CurrentState == 3) {
					CurrentScoreReq = 315;
				}
				else if(CurrentState == 4) {
					CurrentScoreReq = 420;
				}
				else if(CurrentState == 5) {
					CurrentScoreReq = 525;
				}
				else if(CurrentState == 7) {
					CurrentScoreReq = 630;
				}
				else if(CurrentState == 8) {
					CurrentScoreReq = 735;
				}
				else if(CurrentState == 9) {
					CurrentScoreReq = 840;
				}
				else if(CurrentState == 10) {
					CurrentScoreReq = 945;
				}
				else if(CurrentState == 11) {
					CurrentScoreReq = 1050;
				}
				else if(CurrentState == 14) {
					CurrentScoreReq = 1155;
				}
				else if(CurrentState == 16) {
					CurrentScoreReq = 1260;
				}
				else if(CurrentState == 17) {
					CurrentScoreReq = 1365;
				}
				else if(CurrentState == 18) {
					CurrentScoreReq = 1470;
				}
				else if(CurrentState == 20) {
					CurrentScoreReq = 1575;
				}
				else if(CurrentState == 22) {
					CurrentScoreReq = 1680;
				}
				else if(CurrentState == 23) {
					CurrentScoreReq = 1785;
				}
				else if(CurrentState == 24) {
					CurrentScoreReq = 1890;
				}
				else if(CurrentState == 29) {
					CurrentScoreReq = 1995;
				}
				else if(CurrentState == 35) {
					CurrentScoreReq = 2100;
				}
				else if(CurrentState == 33) {
					CurrentScoreReq = 2205;
				}
				else if(CurrentState == 30) {
					CurrentScoreReq = 2310;
				}
				else if(CurrentState == 36) {
					CurrentScoreReq = 2415;
				}
				else if(CurrentState == 26) {
					CurrentScoreReq = 2520;
				}
				else if(CurrentState == 37) {
					CurrentScoreReq = 2625;
				}
				
				// Unlocks only when the current state directly follows the last unlocked one:
				// StateLevel 3 with LastStateUnlocked 2 and a score of 315 sets it to 3, while
				// replaying an older state changes nothing.
				if(PlayerPrefs.GetInt("CurrentScore") >= CurrentScoreReq) {
					int LastState = PlayerPrefs.GetInt("StateLevel") - 1;
					int LastStateUnlocked = PlayerPrefs.GetInt("LastStateUnlocked");
					
					if(LastState == LastStateUnlocked) {
						PlayerPrefs.SetInt("LastStateUnlocked", LastStateUnlocked + 1);
						PlayerPrefs.Save();
						TransitionManager.GetChild("Canvas", "NewStateUnlocked").SetActive(true);
					}
				}
			}
			
			// Clearing update here stops later bullet hits during the five-second fall from
			// rewarding or warning again.
			update = false;
			Destroy(gameObject, 5);
		}
	}
	
	/// <summary>
	/// Stores GameOverStatus 0 and saves before pausing, then hides the warning panel.
	/// </summary>
	void GameOver() {
		PlayerPrefs.SetInt("GameOverStatus", 0);
		PlayerPrefs.Save();
		TransitionManager.GameOver();
		TransitionManager.TimePause();
		TransitionManager.GetChild("Canvas", "WarningInfo").SetActive(false);
	}
}
