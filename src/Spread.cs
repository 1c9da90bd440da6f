/*
 * Fans out eight named child bullets, each of which must exist under this object. Children 1 and 2
 * pitch by ∓spreadXA, 3 and 4 yaw by ±spreadYB, and 5–8 turn diagonally by spreadXC and spreadYD
 * in four sign pairs.
 */
using UnityEngine;

public class Spread : MonoBehaviour {
	public float spreadXA = 2;
	public float spreadYB = 2;
	public float spreadXC = 1;
	public float spreadYD = 1;
	bool runOnce = true;
	
	void Start() {
		transform.FindChild("AS_Bullet (1)").Rotate(-spreadXA, 0, 0);
		transform.FindChild("AS_Bullet (2)").Rotate(spreadXA, 0, 0);
		transform.FindChild("AS_Bullet (3)").Rotate(0, spreadYB, 0);
		transform.FindChild("AS_Bullet (4)").Rotate(0, -spreadYB, 0);
		transform.FindChild("AS_Bullet (5)").Rotate(-spreadXC, -spreadYD, 0);
		transform.FindChild("AS_Bullet (6)").Rotate(spreadXC, spreadYD, 0);
		transform.FindChild("AS_Bullet (7)").Rotate(spreadXC, -spreadYD, 0);
		transform.FindChild("AS_Bullet (8)").Rotate(-spreadXC, spreadYD, 0);
	}
	
	void Update() {
		// The first frame repeats the Start rotations once, so with the defaults children 1 and 2
		// end up pitched by 4 degrees in total.
		if(runOnce) {
			transform.FindChild("AS_Bullet (1)").Rotate(-spreadXA, 0, 0);
			transform.FindChild("AS_Bullet (2)").Rotate(spreadXA, 0, 0);
			transform.FindChild("AS_Bullet (3)").Rotate(0, spreadYB, 0);
			transform.FindChild("AS_Bullet (4)").Rotate(0, -spreadYB, 0);
			transform.FindChild("AS_Bullet (5)").Rotate(-spreadXC, -spreadYD, 0);
			transform.FindChild("AS_Bullet (6)").Rotate(spreadXC, spreadYD, 0);
			transform.FindChild("AS_Bullet (7)").Rotate(spreadXC, -spreadYD, 0);
			transform.FindChild("AS_Bullet (8)").Rotate(-spreadXC, spreadYD, 0);
			runOnce = false;
		}
	}
}
