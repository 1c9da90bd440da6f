/*
 * Subscribes to the Player-tagged object's position-changed event at Start and prints a message
 * each time it fires.
 */
using UnityEngine;

public class Alert : MonoBehaviour
{	
	// Use this for initialization
	void Start () 
	{		
		GameObject.FindWithTag("Player").GetComponent<Player>().PlayerPositionChanged += new PlayerPositionChangedEventHandler(Alert_PlayerPositionChanged);
    }

	void Alert_PlayerPositionChanged(object sender, PlayerPositionChangedEventArgs e)
    {		
		print ("Position Changed");
	}
}
