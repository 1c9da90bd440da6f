/*
 * Test helpers: seeds TotalCash to 9000 once, guarded by the TestingCoins key, and on key presses
 * resets cash, unlocks the second map and weapon, or clears every pref.
 */
using UnityEngine;

public class Developer : MonoBehaviour {
	void Start() {
		if(!PlayerPrefs.HasKey("TestingCoins")) {
			PlayerPrefs.SetInt("TestingCoins", 1);
			PlayerPrefs.SetInt("TotalCash", 9000);
		}
	}
	
	void Update() {
		if(Input.GetKeyDown(KeyCode.C)) {
			PlayerPrefs.SetInt("TotalCash", 9000);
		}
		
		if(Input.GetKeyDown(KeyCode.Insert)) {
			PlayerPrefs.SetInt("Map2Unlocked", 1);
			PlayerPrefs.SetInt("Weapon2Unlocked", 1);
			print("Map 2 Unlocked!");
		}
		
		if(Input.GetKeyDown(KeyCode.Delete)) {
			PlayerPrefs.DeleteAll();
			print("Memory Card Cleared!");
		}
	}
}
