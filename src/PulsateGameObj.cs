/*
 * Scales gameObj uniformly back and forth between shrinkBound and growthBound using unscaled time,
 * so it keeps pulsing when the time scale is 0.
 */
using UnityEngine;

public class PulsateGameObj : MonoBehaviour {

	public GameObject gameObj;
	public bool grow;
	public float approachSpeed = 0.5f;
	public float growthBound = 1.25f;
	public float shrinkBound = 1f;
	float currentRatio = 1f;

	void Update() {
		Pulsate();
	}

	void Pulsate () {
		if (currentRatio >= growthBound){
			grow = true;
		} else if (currentRatio <= shrinkBound) {
			grow = false;
		}

		// Here grow being false means the object is growing; at 0.5 per second, going from 1 to
		// 1.25 takes 0.5 seconds for each half cycle.
		if (currentRatio <= growthBound && grow == false) {
			currentRatio = Mathf.MoveTowards (currentRatio, growthBound, Time.unscaledDeltaTime * approachSpeed);
			gameObj.transform.localScale = Vector3.one * (currentRatio);
		}

		if (currentRatio >= shrinkBound && grow == true) {
			currentRatio = Mathf.MoveTowards (currentRatio, shrinkBound, Time.unscaledDeltaTime * approachSpeed);
			gameObj.transform.localScale = Vector3.one * (currentRatio);
		}
	}

}
