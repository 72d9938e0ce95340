/*
 * Slides shineImg's local x between x1 and x2: it is half-transparent white while moving toward x2
 * and fully transparent while returning to x1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shine : MonoBehaviour {

	public Image shineImg;
	public bool shineOn;
	public float approachSpeed = 0.5f;
	public float x1 = 1f;
	public float x2 = 1.25f;
	float currentX = 1f;

	void Start () {
		currentX = x1;
		shineOn = true;
	}

	void Update () {
		DoShine ();
	}

	/// <summary>
	/// With the defaults, 0.25 units at 0.5 per scaled second makes each sweep take 0.5 seconds; a
	/// time scale of 0 freezes it.
	/// </summary>
	void DoShine () {
		if (currentX >= x2){
			shineOn = true;
			shineImg.color = new Color (1f,1f,1f,0f);
		} else if (currentX <= x1) {
			shineOn = false;
			shineImg.color = new Color (1f,1f,1f,0.5f);
		}

		if (currentX <= x2 && shineOn == false) {
			currentX = Mathf.MoveTowards (currentX, x2, Time.deltaTime * approachSpeed);
			shineImg.transform.localPosition = new Vector3 (currentX, shineImg.transform.localPosition.y, shineImg.transform.localPosition.z);
		}

		if (currentX >= x1 && shineOn == true) {
			currentX = Mathf.MoveTowards (currentX, x1, Time.deltaTime * approachSpeed);
			shineImg.transform.localPosition = new Vector3 (currentX, shineImg.transform.localPosition.y, shineImg.transform.localPosition.z);
		}
	}

}
