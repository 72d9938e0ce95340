/*
 * Fades a Text in from invisible, holds it, and fades it out again once, starting from Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class FadeEffectText : MonoBehaviour 
{
    Text text;
    public float FadeTimer;
    bool onetime=false;
	// Use this for initialization
	void Start () 
    {
        text = GetComponent<Text>();
        // Alpha is forced to zero first so that the cross-fade below starts from invisible.
        text.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
        StartCoroutine(FadeInFadeOut(FadeTimer));
	}
	
    IEnumerator FadeInFadeOut(float FadeTime)
    {
        text.CrossFadeAlpha(1.0f, FadeTime, true);

        // For example, with FadeTimer 2 the text fades in over 0–2 s, holds until 7 s, then fades
        // out by 9 s. The waits use scaled time, but the cross-fades ignore time scale.
        yield return new WaitForSeconds(FadeTime + 5.0f);
        text.CrossFadeAlpha(0.0f, FadeTime, true);
        yield return new WaitForSeconds(FadeTime);
    }
}
