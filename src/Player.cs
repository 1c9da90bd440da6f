using UnityEngine;

/// <summary>
/// The shooter on the object tagged Player. It stands on one of its shooting spots at a time; the
/// scene's DuckManager, when there is one, spawns the flocks that belong to that spot.
/// </summary>
public class Player : MonoBehaviour
{
	public GameObject[] positions;

	public event PlayerPositionChangedEventHandler PlayerPositionChanged;

	int index;

	/// <summary>
	/// Moves to the spot after the current one, back to the first after the last.
	/// </summary>
	public void NextPosition()
	{
		NextPosition((index + 1) % positions.Length);
	}

	public void NextPosition(int index)
	{
		this.index = index;
		transform.position = positions[index].transform.position;
		transform.rotation = positions[index].transform.rotation;

		GameObject duckManager = GameObject.Find("DuckManager");
		if(duckManager)
		{
			duckManager.GetComponent<DuckManager>().ChangeSpawn(index);
		}

		if(PlayerPositionChanged != null)
		{
			PlayerPositionChanged(this, new PlayerPositionChangedEventArgs());
		}
	}
}
