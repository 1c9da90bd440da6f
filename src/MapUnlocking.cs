/*
 * Sets the jungle map button's sprite and transition from the saved "Map2Unlocked" flag, once
 * after start and again after each CheckUnlock call.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapUnlocking : MonoBehaviour {

	public GameObject jungle;

	bool check = true;

	void Start () {
	
	}

	void Update () 
	{
		if(gameObject.activeSelf == true && check == true)
		{
			// Only a value of exactly 1 counts as unlocked; a missing key reads as 0 and shows the
			// locked sprite with no transition.
			jungle.GetComponent<Image>().sprite = PlayerPrefs.GetInt("Map2Unlocked") == 1? Resources.Load<Sprite>("Sprite/JungleUnlockedOff"):Resources.Load<Sprite>("Sprite/JungleLocked");
			jungle.GetComponent<ButtonTransition>().useTransition = PlayerPrefs.GetInt("Map2Unlocked") == 1? true:false;
			check = false;
		}
	}

	public void CheckUnlock()
	{
		check = true;
	}
}
