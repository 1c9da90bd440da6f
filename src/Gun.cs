using UnityEngine;

/// <summary>
/// One gun of the player. Only the bought gun (unlocked) counts its rounds: AmmoIn in the gun, at
/// most 5, and Clip to reload from.
/// </summary>
public class Gun : MonoBehaviour
{
	const int Capacity = 5;

	public int Clip;
	public int AmmoIn;
	public GunState gunState;
	public bool unlocked;
	public GameObject bullet;

	/// <summary>
	/// An empty gun takes up to 5 rounds from Clip.
	/// </summary>
	public void Ready()
	{
		if(AmmoIn == 0)
		{
			int rounds = Clip < Capacity ? Clip : Capacity;
			AmmoIn = rounds;
			Clip -= rounds;
		}
	}

	/// <summary>
	/// Fires a bullet from the FireSpot along the gun's forward. The bought gun fires only with a
	/// round in it and spends it; with none left in either it becomes Empty.
	/// </summary>
	public void Shoot()
	{
		if(unlocked)
		{
			if(AmmoIn > 0)
			{
				AmmoIn--;
				Fire();
			}
			if(AmmoIn <= 0 && Clip <= 0)
			{
				gunState = GunState.Empty;
			}
		}
		else
		{
			Fire();
		}
	}

	void Fire()
	{
		Instantiate(bullet, GameObject.FindWithTag("FireSpot").transform.position, transform.rotation);
	}
}
