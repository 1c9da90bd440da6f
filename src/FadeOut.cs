using UnityEngine;

/// <summary>
/// A message that hides itself lifeTime seconds after it shows. With GameOver set, hiding it also
/// ends the game.
/// </summary>
public class FadeOut : MonoBehaviour
{
	public float lifeTime = 3;
	public bool GameOver;

	float elapsed;

	void Update()
	{
		elapsed += Time.deltaTime;
		if(elapsed >= lifeTime)
		{
			elapsed = 0;
			gameObject.SetActive(false);

			if(GameOver)
			{
				GameOver = false;
				PlayerPrefs.SetInt("GameOverStatus", 0);
				PlayerPrefs.Save();
				TransitionManager.GameOver();
				TransitionManager.TimePause();
			}
		}
	}

	/// <summary>
	/// Starts the count again.
	/// </summary>
	public void Reset()
	{
		elapsed = 0;
	}
}
