/*
 * Adds x, y, z degrees every frame, so the spin speed follows the frame rate.
 */
using UnityEngine;

public class Rotator : MonoBehaviour {

	public float x;
	public float y;
	public float z;

	void Update () {
		transform.Rotate(new Vector3 (x,y,z));
	}
}
