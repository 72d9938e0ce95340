/*
 * Pins the object's local y to 0 every frame and leaves x and z as they are.
 */
using UnityEngine;

public class GameObjTransform : MonoBehaviour {

	void Start () {
		
	}

	void Update () {
		this.transform.localPosition = new Vector3 (this.transform.localPosition.x, 0, this.transform.localPosition.z);
	}
}
