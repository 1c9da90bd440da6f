/*
 * Switches on an attached Camera if one exists, or clears the following flag.
 */
using UnityEngine;

public class EffectScript : MonoBehaviour {
	float speed = 1;
	bool following = true;
	
	void Start() {
		
	}
	
	void EnableCamera() {
		if(GetComponent<Camera>()) {
			GetComponent<Camera>().enabled = true;
		}
	}
	
	void DontFollow() {
		following = false;
	}
}
