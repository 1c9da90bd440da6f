/*
 * Starts loading sceneName in the background with activation held back, while a separate
 * percentage shown on a bar and a label climbs at random speed. The scene is only let in once that
 * percentage reaches 100, so the display, not the real load progress, decides when the switch
 * happens.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
	
	public string sceneName = "";
	
	private AsyncOperation async = null; // When assigned, load is in progress.
	
	private bool loadStarted = false;
	private float time = 0;
	
	private float percentage;
	public Text loadingText;
	public Image loadingBar;
	
	void Update()
	{
		if(gameObject.activeSelf == true)
		{
			// WaitForSeconds in EndLoading and the deltaTime-based climb both use scaled time, so
			// a paused timeScale would stall them.
			if(Time.timeScale != 1)
			{
				Time.timeScale = 1;
			}
			if(loadingBar)
			{
				loadingBar.fillAmount = percentage / 100;
			}
			if(loadingText)
			{
				loadingText.text = ((int)percentage).ToString() + " %";
			}
			if(loadStarted == false)
			{
				StartCoroutine(BeginLoading(sceneName));
				loadStarted = true;
			}
			if(loadStarted == true)
			{
				if(percentage < 100)
				{
					// At 5 to 30 points per second, reaching 100 takes roughly 3 to 20 seconds.
					percentage += Random.Range(5f, 30f) * Time.deltaTime;
				}
				else
				{
					percentage = 100;
				}
				// This starts a new coroutine every frame; each one waits 0.4 seconds and then
				// checks whether activation may go ahead.
				StartCoroutine(EndLoading());
			}
		}
	}
	
	private IEnumerator BeginLoading(string levelName)
	{
		async = Application.LoadLevelAsync(levelName);
		// This is the key; prohibits the scene from popping into existence right away.
		async.allowSceneActivation = false;
		yield return async;
	}
	
	private IEnumerator EndLoading()
	{
		yield return new WaitForSeconds(0.1f);
		yield return new WaitForSeconds(0.3f);
		// Activation needs both the load to have begun and the displayed percentage to have
		// reached 100.
		if(async != null && percentage >= 100)
		{
			async.allowSceneActivation = true;
		}
	}
	
	public float GetProgress()
	{
		return percentage;
	}
	
}
