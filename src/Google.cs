/*
 * Handles the end of an interstitial ad by sending the player on according to the integer saved
 * under ReturnCode. Code 0 opens the loading panel for the saved CurrentScene. Codes 1 and 3
 * return to the wave or infinity selection panel with the HUD shown, and code 2 goes to game over.
 * Any other value does nothing.
 */
using UnityEngine;

public class Google : MonoBehaviour
{
    public SimpleGoogleAdmobScript admob;

    public LeaderboardIntegration leaderboard;

    void Start()
    {
        admob.AdCompleted += Admob_AdCompleted;
        leaderboard.SubmitSucceeded += Leaderboard_SubmitSucceeded;

    }

    void Leaderboard_SubmitSucceeded(object sender, SubmitSucceededEventArgs e)
    {

    }

    void Admob_AdCompleted(object sender, System.EventArgs e)
    {


        // A missing ReturnCode reads as 0, which loads CurrentScene.
        int returnCode = PlayerPrefs.GetInt("ReturnCode");

  

        if (returnCode == 0)
        {
            TransitionManager.SetActive("Canvas", null, "Canvas", null, GameScreen.Loading);

            TransitionManager.GetChild("Canvas", GameScreen.Loading).GetComponent<Loading>().sceneName = PlayerPrefs.GetString("CurrentScene");
        }
        else if (returnCode == 1)
        {
            TransitionManager.SetActive("Canvas", null, "Canvas", null, GameScreen.WaveSelection).GetComponent<WaveUnlocking>().Reload();
            TransitionManager.GetChild("Canvas", GameScreen.Hud).SetActive(true);

            // Restores normal time and preloads the next interstitial before play continues.
            Time.timeScale = 1;
            SimpleGoogleAdmobScript.Instance.LoadInterstitial();
        }
        else if (returnCode == 2)
        {
            TransitionManager.GameOver();
        }
        else if (returnCode == 3)
        {
            TransitionManager.SetActive("Canvas", null, "Canvas", null, GameScreen.InfinitySelection).GetComponent<InfinityUnlocking>().Reload();
            TransitionManager.GetChild("Canvas", GameScreen.Hud).SetActive(true);

            Time.timeScale = 1;
            SimpleGoogleAdmobScript.Instance.LoadInterstitial();
        }
    }
}
