/*
 * Static helpers that add to the score and coin totals kept in PlayerPrefs, saving after each
 * change, and that extend the GamePlay timer.
 */
using UnityEngine;

public class Adjustment
{
	public static void RewardScore (int score)
	{
		PlayerPrefs.SetInt ("CurrentScore", PlayerPrefs.GetInt("CurrentScore") + score);		
		PlayerPrefs.Save ();			
	}
	public static void RewardTotalScore (int score)
	{
		PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt("TotalScore") + score);		
		PlayerPrefs.Save ();			
	}	
	public static void RewardTotalCoins (int coin)
	{
		PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt("TotalCash") + coin);		
		PlayerPrefs.Save ();			
	}
    public static void RewardTime (int second)
    {
        GameObject.Find("GamePlay").GetComponent<GamePlay>().IncrementElapsedTimeBy(second);
    }
	public static bool CanChangeLocation ()
	{
        // True when CurrentScore is a multiple of changePositionAfterKill times 15: with a value
        // of 2, scores of 0, 30 and 60 pass.
        if ((PlayerPrefs.GetInt ("CurrentScore") % (GameObject.Find("GamePlay").GetComponent<GamePlay>().changePositionAfterKill * 15)) == 0)
		{
			return true;
		}

		return false;
	}
}
