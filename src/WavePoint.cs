/*
 * Awake records each listed duck's starting position so that Reset can later put every duck back
 * there, unrotated, motionless, without gravity and active again.
 */
using UnityEngine;

public class WavePoint : MonoBehaviour 
{

	public GameObject[] ducks;
	private Vector3 [] positions;

	void Awake()
	{
		if(ducks.Length > 0)
		{
			positions = new Vector3[ducks.Length];

			for(int i=0; i<ducks.Length; i++)
				positions[i] = ducks[i].transform.position;
		}
	}

	public void Reset()
	{
		// Reset does nothing if Awake found no ducks, and it expects the ducks array to keep the
		// length it had in Awake.
		if(positions != null && positions.Length > 0)
		{
			for(int i=0; i<ducks.Length; i++)
			{
				ducks[i].transform.position = positions[i];
				ducks[i].transform.rotation = Quaternion.Euler(0,0,0);
				ducks[i].GetComponent<Rigidbody>().velocity = Vector3.zero;
				ducks[i].GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
				ducks[i].GetComponent<Rigidbody>().useGravity = false;
				ducks[i].SetActive(true);
			}
		}
	}

	void AddCompRigidBody()
	{
		//Add Rigidbody
		if(ducks.Length > 0)
		{
			for(int i=0; i<ducks.Length; i++)
				ducks[i].AddComponent<Rigidbody>().useGravity = false;
		}
	}
}
