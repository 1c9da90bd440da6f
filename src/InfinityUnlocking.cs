/*
 * Shows level-select buttons according to the saved "LastStateUnlocked" count, refreshing them
 * once after start and again after each Reload call instead of every frame. Buttons below the
 * count are shown with a still name, the button at the count is shown with its name animation
 * running, and all later ones are hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfinityUnlocking : MonoBehaviour
{
	const int MaxLevel = 39;
	public GameObject[] buttons;
	bool reload = true;

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Insert))
		{
			// These keys change the saved count but do not set reload, so the buttons only reflect
			// the change after the next Reload call.
			PlayerPrefs.SetInt("LastStateUnlocked", PlayerPrefs.GetInt("LastStateUnlocked") + 1);
			PlayerPrefs.Save();
		}
		if(Input.GetKeyDown(KeyCode.F12))
		{
			PlayerPrefs.SetInt("LastStateUnlocked", 52);
			PlayerPrefs.Save();
		}
		if(gameObject.activeSelf == true && reload == true)
		{
			this.gameObject.transform.FindChild("LockedStateInfo").GetComponent<FadeOut>().Reset();
			if (buttons.Length > 0)
			{
				for (int i = 0; i < buttons.Length; i++) 
				{
					GameObject button = buttons [i];
					// With a count of 3, buttons 0 to 2 show still names, button 3 is animated,
					// and buttons 4 onward are hidden.
					if (i < PlayerPrefs.GetInt ("LastStateUnlocked")) 
					{
						button.SetActive (true);
						button.transform.FindChild ("Name").GetComponent<Animator> ().enabled = false;
					}
					else if (i == PlayerPrefs.GetInt("LastStateUnlocked"))
					{
						button.SetActive (true);
						button.transform.FindChild ("Name").GetComponent<Animator> ().enabled = true;
					} 
					else
					{
						button.SetActive (false);
						button.transform.FindChild ("Name").GetComponent<Animator> ().enabled = false;
					}
				}
			}
			// Clearing the flag makes the refresh run once, which also resets the fade on
			// "LockedStateInfo" only once per Reload.
			reload = false;
		}
	}

	public void Reload()
	{
		reload = true;
	}
}
