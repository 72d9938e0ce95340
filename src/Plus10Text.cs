/*
 * Shows a "+value" bonus notice, together with an optional companion score label, except in
 * survival mode. Each Show call restores the full colour, holds it for one second, then fades both
 * labels to transparent over one second and hides them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class Plus10Text : MonoBehaviour {

	public static Plus10Text instance;

	public Text scoreText;

	private Text text;
	private Color originalColor;
	
	/// <summary>
	/// Both labels are hidden until the first Show call.
	/// </summary>
	void Awake(){
		
		instance = this;
		text = GetComponent<Text>();
		originalColor = text.color;
		text.enabled = false;

		if(scoreText != null){
			scoreText.enabled = false;
		}
	}
	
	
	
	// Use this for initialization
	void Start () {
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void Show(string value){

		if(ModeSelector.instance.gameMode == GameMode.survival){
			return;
		}

		text.enabled = true;
		
		
		text.text = "+" + value;
		
		text.color = originalColor;

		if(scoreText != null){
			scoreText.enabled = true;
			scoreText.color = originalColor;
		}

		// A fade still running from an earlier bonus would hide this one early.
		StopAllCoroutines();
		StartCoroutine(FadeOut());
	}
	
	/// <summary>
	/// lerper rises by deltaTime per frame, so the fade lasts about one second of scaled time; the
	/// labels are hidden after it reaches 1.
	/// </summary>
	public IEnumerator FadeOut(){
		
		yield return new WaitForSeconds(1);
		
		Color targetColor = originalColor;
		targetColor.a = 0;
		
		float lerper = 0;
		float lerpTime = 1;
		
		while(lerper < 1){
			
			lerper += Time.deltaTime / (lerpTime);
			text.color = Color.Lerp(originalColor, targetColor, lerper);

			if(scoreText != null){
				scoreText.color = Color.Lerp(originalColor, targetColor, lerper);
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		
		
		this.text.enabled = false;

		if(scoreText != null){
			scoreText.enabled = false;
		}
	}
}
