using UnityEngine;

/// <summary>
/// Counters of the running game, and the rounds of the player's guns kept in PlayerPrefs.
/// </summary>
public static class Variable
{
	public static int InfinityDucksKilled;
	public static int WaveKilled;
	public static int DucksInScene;
	public static int KillLimit;

	public static void Reset()
	{
		InfinityDucksKilled = 0;
		WaveKilled = 0;
		DucksInScene = 0;
	}

	/// <summary>
	/// Stores Clip and AmmoIn of every gun of the player under "Clip" and "AmmoIn" with the gun's
	/// index, e.g. "Clip1".
	/// </summary>
	public static void SaveBullets()
	{
		Gun[] guns = GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Guns;
		for(int i = 0; i < guns.Length; i++)
		{
			PlayerPrefs.SetInt("Clip" + i, guns[i].Clip);
			PlayerPrefs.SetInt("AmmoIn" + i, guns[i].AmmoIn);
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Gives every gun the rounds stored for it; a gun with nothing stored keeps its own.
	/// </summary>
	public static void LoadBullets()
	{
		Gun[] guns = GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Guns;
		for(int i = 0; i < guns.Length; i++)
		{
			if(PlayerPrefs.HasKey("Clip" + i))
			{
				guns[i].Clip = PlayerPrefs.GetInt("Clip" + i);
				guns[i].AmmoIn = PlayerPrefs.GetInt("AmmoIn" + i);
			}
		}
	}
}
