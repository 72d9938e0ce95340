/*
 * Sets a Text to opaque white, waits fadeTimer seconds, then fades its alpha to zero over about
 * one second. The Text object itself is left in place.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextFadeInEffect : MonoBehaviour 
{
    public Text text;
    public float fadeTimer = 5.0f;

    // Use this for initialization
    void Start()
    {
        text.color = Color.white;
        StartCoroutine(fadeOutText());
    }

    IEnumerator fadeOutText()
    {
        yield return new WaitForSeconds(fadeTimer);

        float lerper = 0;
        var lerpTime = 1f;
        Color targetColor = text.color;
        Color startColor = text.color;
        targetColor.a = 0f;
        while (lerper < 1)
        {
            // Each frame adds deltaTime; at 60 fps this takes about 60 steps. Color.Lerp clamps
            // the value, so any overshoot still ends at alpha 0.
            lerper += Time.deltaTime / lerpTime;
            text.color = Color.Lerp(startColor, targetColor, lerper);
            yield return new WaitForEndOfFrame();
        }
    }
}
