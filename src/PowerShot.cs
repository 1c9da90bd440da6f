/*
 * On start, spawns Explo at the FireSpot object. For the first 3 seconds it slides every
 * as_Bullets object along this object's forward direction; after that, each frame it enables their
 * AS_Bullet components and activates cameraAnim.
 */
using UnityEngine;

public class PowerShot : MonoBehaviour {
	public GameObject[] as_Bullets;
	public GameObject cameraAnim;
	public GameObject Explo;
	float speed = 1, elapsed;
	
	void Start() {
		Instantiate(Explo, GameObject.FindWithTag("FireSpot").transform.position, Quaternion.identity);
	}
	
	void Update() {
		elapsed += Time.deltaTime;
		
		if(elapsed < 3) {
			Move(speed);
		}
		else {
			EnableAs_Bullet();
			EnableAnimCam();
		}
	}
	
	void EnableAs_Bullet() {
		for(int i = 0; i < as_Bullets.Length; i++) {
			as_Bullets[i].GetComponent<AS_Bullet>().enabled = true;
		}
	}
	
	void Move(float value) {
		for(int i = 0; i < as_Bullets.Length; i++) {
			as_Bullets[i].transform.position += transform.forward * speed * Time.deltaTime;
		}
	}
	
	void EnableAnimCam() {
		cameraAnim.SetActive(true);
	}
}
