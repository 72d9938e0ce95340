using UnityEngine;
using System.Collections;

/// <summary>
/// Shows an objective-complete notice: full colour for 1 second, then a 1-second fade to
/// transparent, then hidden.
/// </summary>
public class ObjectiveCompleteText : MonoBehaviour {

	public static ObjectiveCompleteText instance;
	
	private UnityEngine.UI.Text text;
	private Color originalColor;
	
	void Awake(){
		
		instance = this;
		text = GetComponent<UnityEngine.UI.Text>();
		originalColor = text.color;
		text.enabled = false;
	}
	
	
	
	// Use this for initialization
	void Start () {
		
		// Repeats the Awake setup, so the notice starts hidden even if another script called Show
		// in between.
		instance = this;
		text = GetComponent<UnityEngine.UI.Text>();
		originalColor = text.color;
		text.enabled = false;
		
		text.text = " ";
		StopAllCoroutines();
	}
	
	// A fade stops with the HUD, so the notice ends with it too.
	void OnDisable(){
		text.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Each call resets the colour and starts its own fade, in place of one still running.
	/// </summary>
	public void Show(string value){
		text.enabled = true;
		
		
		text.text = " " + value;
		
		text.color = originalColor;
		StopAllCoroutines();
		StartCoroutine(FadeOut());
	}
	
	public IEnumerator FadeOut(){
		
		yield return new WaitForSeconds(1);
		
		Color targetColor = originalColor;
		targetColor.a = 0;
		
		float lerper = 0;
		float lerpTime = 1;
		
		while(lerper < 1){
			
			// Duration depends on scaled time. With a time scale of 0 the fade stops until time
			// resumes.
			lerper += Time.deltaTime / (lerpTime);
			text.color = Color.Lerp(originalColor, targetColor, lerper);
			
			yield return new WaitForEndOfFrame();
		}
		
		
		
		this.text.enabled = false;
	}
}
