/*
 * Flies a crow back and forth between two waypoints and handles it being shot. Update moves it
 * only once TransitionManager.Started is set and the crow is alive, easing its heading toward the
 * current target and switching targets within turningDistance. A bullet hit kills the crow, shows
 * the warning panel and bumps a count shared by all crows.
 */
using UnityEngine;

public class ActivityCrow : MonoBehaviour, IFlyable {
	public float movingSpeed = 50.0f;
	public float turningSpeed = 1.2f;
	public float turningDistance = 75.0f;
	public AnimationClip deathClip;

	public GameObject flyingPointA;
	public GameObject flyingPointB; 	
	public GameObject lake;

	private GameObject target;
	private Quaternion nextTurn;

	public bool IsAlive { get; set; }
	/// <summary>
	/// Cleared after a counted bullet hit so later collisions are ignored, and set again by Reset.
	/// </summary>
	private bool update = true;
	/// <summary>
	/// Static, so every crow shares one warning count.
	/// </summary>
	public static int WarningCounter = 0;

	public void Reset () {
		GetComponent<Animation>().Play ("fly");

		GetComponent<Rigidbody>().useGravity = false;
		GetComponent<SphereCollider>().enabled = true;
		transform.position = flyingPointA.transform.position;
		transform.LookAt (flyingPointB.transform);
		target = flyingPointB;
		nextTurn = Quaternion.LookRotation (target.transform.position - transform.position); nextTurn.z = 0;

		IsAlive = true;
		update = true;
	}
	void Start () {
		transform.position = flyingPointA.transform.position;
		transform.LookAt (flyingPointB.transform);
		target = flyingPointB;
		nextTurn = Quaternion.LookRotation (target.transform.position - transform.position); nextTurn.z = 0;

		IsAlive = true;
	}
	void Update () {
		if (TransitionManager.Started && IsAlive)
		{
			Fly ();
			Turn ();

			float distance = Vector3.Distance (transform.position, target.transform.position);
			if (distance < turningDistance) SetTarget ();
		}
	}
	void SetTarget () {
		float distanceToA = Vector3.Distance (transform.position, flyingPointA.transform.position);
		float distanceToB = Vector3.Distance (transform.position, flyingPointB.transform.position);

		// Picks the waypoint farther from the crow; at exactly equal distances the current target
		// stays unchanged.
		if (distanceToA < distanceToB)
		{
			target = flyingPointB;
		} else if (distanceToB < distanceToA) {
			target = flyingPointA;
		}

		nextTurn = Quaternion.LookRotation (target.transform.position - transform.position);
		nextTurn.z = 0;
	}
	public void Fly () {
		transform.position += transform.forward * Time.deltaTime * movingSpeed;
	}
	public void Turn () {
		// Slerp with a per-frame fraction eases toward nextTurn, so the turn slows as the heading
		// nears it: at turningSpeed 1.2 and 60 fps, each frame covers 2% of the remaining angle.
		transform.rotation = Quaternion.Slerp (transform.rotation, nextTurn, Time.deltaTime * turningSpeed);
	}
	public void Die () {
		IsAlive = false;

		GetComponent<Rigidbody>().useGravity = true;
		GetComponent<SphereCollider>().enabled = false;

		GetComponent<Animation>().clip = deathClip;
		GetComponent<Animation>().Play ();
				
		// Deactivate runs after five seconds, while the death clip plays and gravity pulls the
		// body down.
		Invoke ("Deactivate", 5.0f);
	}
	void Deactivate () {
		gameObject.SetActive (false);

		// Reset runs after hiding, so the crow waits inactive at flyingPointA, with IsAlive and
		// update restored, until Activate.
		Reset ();
	}
	public void Activate () {
		Reset ();

		gameObject.SetActive (true);
	}
	void OnCollisionEnter (Collision surface) {
		if (surface.transform.tag == "Bullet" && update) { 
			Die();
			TransitionManager.GetChild("Canvas", "WarningInfo").SetActive (true);	
			
			WarningCounter += 1;
			// Every fourth counted hit across all crows flags game over on the warning panel's
			// FadeOut and restarts the count: hits take it to 1, 2 and 3, and the fourth resets it
			// to 0.
			if (WarningCounter >= 4) {
				WarningCounter = 0;
				TransitionManager.GetChild("Canvas", "WarningInfo").GetComponent<FadeOut>().GameOver = true;
			}

			// Only this crow's first bullet hit counts until Reset brings it back.
			update = false;
		}
	}	
	
	void GameOver () {
		PlayerPrefs.SetInt ("GameOverStatus", 0);		
		PlayerPrefs.Save();	
		TransitionManager.GameOver();
		TransitionManager.TimePause();
	}
}
