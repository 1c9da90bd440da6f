using UnityEngine;

/// <summary>
/// Holds the player's guns; the one chosen in PlayerPrefs "CurrentWeapon" is in use.
/// </summary>
public class GunHanddle : MonoBehaviour
{
	/// <summary>
	/// The duck the zoom camera (Look) follows; a duck clears it when it goes.
	/// </summary>
	public static GameObject target;

	public Gun[] Guns;

	public Gun CurrentGun { get; private set; }

	void Awake()
	{
		SwitchGun(PlayerPrefs.GetInt("CurrentWeapon"));
	}

	/// <summary>
	/// Makes that gun current and shows its object alone.
	/// </summary>
	public void SwitchGun(int index)
	{
		CurrentGun = Guns[index];
		for(int i = 0; i < Guns.Length; i++)
		{
			Guns[i].gameObject.SetActive(i == index);
		}
	}

	/// <summary>
	/// Reloads and fires the current gun. Once it is out of rounds, the GameGUI beside this, if
	/// any, shows its bullet popup.
	/// </summary>
	public void Shoot()
	{
		CurrentGun.Ready();
		CurrentGun.Shoot();

		if(CurrentGun.gunState == GunState.Empty && GetComponent<GameGUI>())
		{
			GetComponent<GameGUI>().ranOutOfAmmo = true;
		}
	}
}
