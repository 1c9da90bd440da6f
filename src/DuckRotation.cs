using UnityEngine;

public class DuckRotation : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        // The duck turns 30 degrees per second about Y, one full turn every 12 seconds.
        this.transform.Rotate(0, Time.deltaTime * 30, 0);
    }
}
