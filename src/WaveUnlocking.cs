/*
 * Shows the lock state of the wave buttons from the saved LastLevelUnlocked count. It redraws once
 * on the first active frame and once after each Reload call, rather than every frame. Insert
 * raises the count by one and F12 sets it to MaxLevel + 1; both save at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaveUnlocking : MonoBehaviour 
{
	public GameObject [] buttons;

	const int MaxLevel = 5;

	private bool reload = true;
	
	// Update is called once per frame
	void Update () 
	{
		//Unlock next level
		if(Input.GetKeyDown(KeyCode.Insert))
		{
			PlayerPrefs.SetInt("LastLevelUnlocked", PlayerPrefs.GetInt("LastLevelUnlocked")+1);
			PlayerPrefs.Save();
		}

		//Unlock all levels
		if(Input.GetKeyDown(KeyCode.F12))
		{
			PlayerPrefs.SetInt("LastLevelUnlocked", MaxLevel + 1);
			PlayerPrefs.Save();
		}

		if(gameObject.activeSelf && reload)
		{
			transform.FindChild("LockedWaveInfo").GetComponent<FadeOut>().Reset();

			if(buttons.Length > 0)
			{
				for(int i=0; i<buttons.Length; i++)
				{
					GameObject go = buttons[i];

					// With LastLevelUnlocked at 2, buttons 0 and 1 get their Off sprite, button 2
					// also animates, and buttons 3 onward load the Locked sprite.
					if(i < PlayerPrefs.GetInt("LastLevelUnlocked"))
					{
						go.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprite/" + go.name +"Off");
						go.GetComponent<Animator>().enabled = false;
					}
					else if(i == PlayerPrefs.GetInt("LastLevelUnlocked"))
					{
						go.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprite/" + go.name +"Off");
						go.GetComponent<Animator>().enabled = true;
					}
					else
					{
						go.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprite/" + go.name +"Locked");
						go.GetComponent<Animator>().enabled = false;
					}
				}
			}

			reload = false;
		}
	}

	public void Reload()
	{
		reload = true;
	}
}
