/*
 * Moves the object forward at speed units per second; after life seconds it activates actual and
 * destroys itself.
 */
using UnityEngine;

public class Move : MonoBehaviour {
	public float speed, life;
	public GameObject actual;
	void Start() {
		Invoke("DestroyAt", life);
	}

	void DestroyAt() {
		actual.SetActive(true);
		Destroy(gameObject);
	}

	void Update() {
		transform.position += transform.forward * speed * Time.deltaTime;
	}
}
