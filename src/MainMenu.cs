/*
 * On start marks the current screen as the main menu, shows the banner ad, preloads an
 * interstitial and logs the screen view; each frame while active it copies the saved cash and
 * score totals into their labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {
	public Text coins;
	public Text score;

	public GoogleAnalyticsV3 analytics;

	void Start()
	{
		TransitionManager.CurrentScreen = GameScreen.MainMenu;
		SimpleGoogleAdmobScript.Instance.ShowBanner();
		SimpleGoogleAdmobScript.Instance.LoadInterstitial();

		analytics.LogScreen ("Main Menu");
	}
	void Update()
	{
		if(gameObject.activeSelf == true)
		{
			coins.text = PlayerPrefs.GetInt( "TotalCash" ).ToString();
			score.text = PlayerPrefs.GetInt( "TotalScore" ).ToString();
		}
	}
}
