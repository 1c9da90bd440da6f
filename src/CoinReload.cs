using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the player's coins on a panel.
/// </summary>
public class CoinReload : MonoBehaviour
{
	public Text coins;

	public void Reload()
	{
		coins.text = PlayerPrefs.GetInt("TotalCash").ToString();
	}
}
