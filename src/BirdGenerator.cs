/*
 * Spawns birds on a timer and makes the game harder as the score grows. Each time spawnTime
 * elapses, Update picks a prefab and a flight direction, caps the live Duck and Other counts by
 * tag, and gives the new bird a random speed between minSpeed and maxSpeed. When CurrentScore
 * reaches a multiple of updatePerDucks, SwapPosition runs 3 seconds later to move the player and
 * tighten the speed and spawn rate.
 */
using UnityEngine;

public class BirdGenerator : MonoBehaviour {
	public GameObject[] birds;
	public GameObject[] positions;

	float timer;
	public float spawnTime = 7;
	public float spawnDecrement = 0.1f;
	public float spawnLimit = 3;
	
	public float minSpeed = 20;
	public float minLimit = 35;
	
	public float maxSpeed = 25;
	public float maxLimit = 40;
	public float increment = 1.3f;
	
	public int maxDucks = 5;
	public int maxCrows = 5;
	
	public int updatePerDucks = 10;
	bool locationSwitched = true;
	
	/// <summary>
	/// Each call raises both speeds by increment and lowers spawnTime by spawnDecrement, with
	/// clamps. From the defaults, minSpeed goes from 20 to 21.3 and reaches its 35 cap after 12
	/// calls, while spawnTime steps 7, 6.9 and stops at 3.
	/// </summary>
	void SwapPosition() {
		GameObject.FindWithTag("Player").GetComponent<Player>().NextPosition();
		minSpeed += increment;
		maxSpeed += increment;
		
		if(minSpeed > minLimit) {
			minSpeed = minLimit;
		}
		
		if(maxSpeed > maxLimit) {
			maxSpeed = maxLimit;
		}
		
		spawnTime -= spawnDecrement;
		
		if(spawnTime < spawnLimit) {
			spawnTime = spawnLimit;
		}
	}
	
	void Update() {
		if(Input.GetKeyDown(KeyCode.Delete)) {
			PlayerPrefs.DeleteAll();
			print("All Prefs Deleted!");
		}
		
		print("Other Birds : " + GameObject.FindGameObjectsWithTag("Other").Length +
			" | Ducks : " + GameObject.FindGameObjectsWithTag("Duck").Length);
		
		
		// The latch lets only one swap be scheduled per multiple reached, and it rearms only after
		// the score moves off a multiple. Score 0 is skipped because it is a multiple of every
		// value.
		if(PlayerPrefs.GetInt("CurrentScore") != 0) {
			if(PlayerPrefs.GetInt("CurrentScore") % updatePerDucks == 0) {
				if(locationSwitched) {
					Invoke("SwapPosition", 3);
					locationSwitched = false;
				}
			}
			else {
				locationSwitched = true;
			}
		}
		
		timer += Time.deltaTime;
		
		if(timer >= spawnTime) {
			timer = 0;
			int rand = Random.Range(0, birds.Length);
			int sourceRand = Random.Range(0, 2);
			int positionIndex = Random.Range(0, 4);
			int targetIndex = Random.Range(4, 8);
			Vector3 source = Vector3.zero;
			Vector3 target = Vector3.zero;
			
			// Direction 0 flies from positions 4–7 to 0–3 and direction 1 the reverse, so
			// positions needs at least 8 entries.
			if(sourceRand == 0) {
				positionIndex = Random.Range(4, 8);
				targetIndex = Random.Range(0, 4);
				source = new Vector3(Random.Range(153f, 228f), 80, 100);
				target = new Vector3(Random.Range(153f, 228f), 80, 415);
			}
			else if(sourceRand == 1) {
				positionIndex = Random.Range(0, 4);
				targetIndex = Random.Range(4, 8);
				source = new Vector3(Random.Range(153f, 228f), 80, 415);
				target = new Vector3(Random.Range(153f, 228f), 80, 100);
			}
			
			// Index 1 is treated as the duck prefab. When ducks are at maxDucks, it falls back to
			// prefab 0 if Others are under maxCrows. Any index above 1 spawns nothing this round.
			if(rand == 1) {
				if(GameObject.FindGameObjectsWithTag("Duck").Length < maxDucks) {
					GameObject bird = (GameObject)Instantiate(birds[rand],
						positions[Random.Range(0, positions.Length)].transform.position, Quaternion.identity);
					bird.GetComponent<Bird>().SetSourceTargetPositions(positions[positionIndex], positions[targetIndex]);
					bird.GetComponent<Bird>().speed = Random.Range(minSpeed, maxSpeed);
				}
				else if(GameObject.FindGameObjectsWithTag("Other").Length < maxCrows) {
					rand = 0;
					GameObject bird = (GameObject)Instantiate(birds[rand],
						positions[Random.Range(0, positions.Length)].transform.position, Quaternion.identity);
					bird.GetComponent<Bird>().SetSourceTargetPositions(positions[positionIndex], positions[targetIndex]);
					bird.GetComponent<Bird>().speed = Random.Range(minSpeed, maxSpeed);
				}
			}
			else if((rand == 0) && (GameObject.FindGameObjectsWithTag("Other").Length < maxCrows)) {
				GameObject bird = (GameObject)Instantiate(birds[rand],
					positions[Random.Range(0, positions.Length)].transform.position, Quaternion.identity);
				bird.GetComponent<Bird>().SetSourceTargetPositions(positions[positionIndex], positions[targetIndex]);
				bird.GetComponent<Bird>().speed = Random.Range(minSpeed, maxSpeed);
			}
		}
	}
}
