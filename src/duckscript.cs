using UnityEngine;

[System.Serializable]
public class duckscript : MonoBehaviour {
	public GameObject  myEffect ;
	public bool updated =  true ;
	public virtual void  Start (){
		myEffect = Resources.Load< GameObject >("Prefab/MyEffect");
	}
	/// <summary>
	/// A collider tagged Bullet turns on gravity, starts the death animation sequence and awards
	/// points in the same call.
	/// </summary>
	public virtual void  OnCollisionEnter ( Collision  collision  ){
		if (collision.other.tag== ( "Bullet"  ) ){
			GetComponent<Rigidbody>().useGravity = true ;
			Invoke ( "gethit", 0) ;
			death (  );
		}
	}
	public  virtual void  gethit ( ){
		GetComponent<Animation>().Play( "inAirDeath", PlayMode.StopAll);
		// The grounded death clip replaces the in-air clip two seconds later.
		Invoke (  "flydeath" ,  2  ) ;
	}
	public  virtual void  flydeath ( ){
		GetComponent<Animation>().Play("groundedDeath", PlayMode.StopAll);
	}
	public  virtual void  death ( ){
		// updated stops repeated bullet hits from scoring again until deactivate resets it three
		// seconds later.
		if(updated) {
			PlayerPrefs.SetInt("CurrentScore", (PlayerPrefs.GetInt("CurrentScore") + 15));
			if (GameObject.Find("GamePlay").GetComponent<GamePlay>().waveMode)
				PlayerPrefs.SetInt("TotalCash", (PlayerPrefs.GetInt("TotalCash") + 15));
			else
				PlayerPrefs.SetInt("TotalScore", (PlayerPrefs.GetInt("TotalScore") + 15));
				// These lines run in wave and non-wave modes alike; only the TotalScore line
				// belongs to the else.
				Variable.WaveKilled++;
				updated = false;
				Invoke("deactivate", 3f);
			}
		}
	
	public virtual void  deactivate ( ){
		gameObject.SetActive(false);
		// The reset lets the object score again once it is reactivated.
		updated = true;
		GunHanddle.target = null;
	}
	public virtual void  Main (){}
}
