/*
 * Turns this camera on while target is set, aiming it at GunHanddle.target and easing its field of
 * view toward 30, then clears target after 2 seconds so the camera switches off and returns to 60.
 */
using UnityEngine;

public class Look : MonoBehaviour
{
	public GameObject target;
	bool update = true;

	void Null()
	{
		target = null;
		update = true;
	}

	void Update () 
	{
		if(target !=null)
		{
			if(update == true)
			{
				// The update flag limits this to one scheduled Null per assignment of target; Null
				// sets it back.
				Invoke("Null",2);
				update = false;
			}
			GetComponent<Camera>().enabled = true;
			GetComponent<Camera>().depth = 100;
			if (GunHanddle.target)
			{
				this.transform.LookAt(GunHanddle.target.transform);
			}
			GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView, 30, Time.deltaTime);
		}
		else
		{
			GetComponent<Camera>().fieldOfView = 60;
			GetComponent<Camera>().enabled = false;
		}
	
	}
}
