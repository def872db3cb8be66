/*
 * Rotates this object each frame from a fixed base pose by an angle derived from the rear wheels'
 * rpm.
 */
using UnityEngine;

public class tacho_transform : MonoBehaviour {
	public WheelCollider BackLeftWheel;
	public WheelCollider BackRightWheel;

	public int rpm;


	void Update () {
		transform.localRotation = Quaternion.identity;
		transform.Rotate(320,245,0);
		rpm = (int)((BackLeftWheel.rpm + BackRightWheel.rpm) / 1.5f);
		// For example, both wheels at 300 rpm give 400, tilting the object by -40 degrees about x.
		transform.Rotate((-rpm/10),0,0);
	}
}
