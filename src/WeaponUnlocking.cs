/*
 * Sets the weapon2 button's sprite and transition from the saved Weapon2Unlocked flag on the first
 * active frame and again after each CheckUnlock call.
 */
using UnityEngine;

public class WeaponUnlocking : MonoBehaviour 
{
	public GameObject weapon2;
	private bool check = true;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(gameObject.activeSelf && check)
		{
			// Only a stored value of exactly 1 counts as unlocked; a missing key reads as 0.
			weapon2.GetComponent<UnityEngine.UI.Image>().sprite = (PlayerPrefs.GetInt("Weapon2Unlocked") == 1) ? Resources.Load<Sprite>("Sprite/Weapon2UnlockedOff") : Resources.Load<Sprite>("Sprite/Weapon2Locked");
			weapon2.GetComponent<ButtonTransition>().useTransition = (PlayerPrefs.GetInt("Weapon2Unlocked") == 1) ? true : false;
			check = false;
		}

	}

	public void CheckUnlock()
	{
		check = true;
	}
}
