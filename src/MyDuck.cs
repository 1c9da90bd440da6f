/*
 * Empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class MyDuck : MonoBehaviour {
	void Start() {
		
	}
	
	void Update() {
		
	}
}
