/*
 * Sets a Text to white at Start, then fades it to fully transparent about one second after a
 * fadeTimer delay. The object is not destroyed afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextFadeOutEffect : MonoBehaviour 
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
        // The delay uses scaled time, so a time scale of zero holds the text visible.
        yield return new WaitForSeconds(fadeTimer);

        float lerper = 0;
        var lerpTime = 1f;
        Color targetColor = text.color;
        Color startColor = text.color;
        targetColor.a = 0f;
        while (lerper < 1)
        {
            lerper += Time.deltaTime / lerpTime;
            text.color = Color.Lerp(startColor, targetColor, lerper);
            yield return new WaitForEndOfFrame();
        }

    }
}
