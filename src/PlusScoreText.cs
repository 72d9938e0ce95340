/*
 * Shows a floating score change: the signed amount plus a localized score label, colored for a
 * gain or a loss, which fades to transparent over 1.5 seconds and then hides.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlusScoreText : MonoBehaviour {

    public Text text;
	public Text writtenScoretext;  
    public Color plusColor, minusColor;
    Color originalColor;


    /// <summary>
    /// The label's editor color is kept as the base for the alpha reset in OnEnable until Show
    /// replaces it.
    /// </summary>
    void Awake()
    {
        originalColor = text.color;
        text.enabled = false;
		writtenScoretext.enabled = false;
    }

    void Start()
    {
        // A popup that Show started before this first frame keeps both texts.
        if (text.enabled) return;
        text.enabled = false;
		// The label is enabled but stays invisible, since OnEnable has already set its alpha to 0.
		writtenScoretext.enabled = true;
    }

    void OnEnable()
    {
        Color c = originalColor;
        c.a = 0;
        text.color = c;
		writtenScoretext.color = c;
    }

    public void Show(string value, bool positive)
    {
        text.enabled = true;
		writtenScoretext.enabled = true;

        if (positive)
        {
            originalColor = plusColor;
            text.color = originalColor;
			writtenScoretext.color = originalColor;
            // Positive values get a plus prefix; negative values are shown as passed in, so the
            // caller supplies any minus sign.
            text.text = "+" + value;
			writtenScoretext.text = LocalizationManager.ScoreString;
        }
        else
        {
            originalColor = minusColor;
            text.color = originalColor;
            text.text = value;
			writtenScoretext.color = originalColor;
			writtenScoretext.text = LocalizationManager.ScoreString;
        }

        // A fade still running from an earlier popup would hide this one early.
        StopAllCoroutines();
        StartCoroutine(FadeOut());
    }

    public IEnumerator FadeOut()
    {
        Color targetColor = originalColor;
        targetColor.a = 0;

        float timer = 0;
        // Alpha falls linearly with scaled time: at 0.75 seconds both texts are at half their
        // starting alpha.
        while (timer < 1.5f)
        {
            timer += Time.deltaTime;
            text.color = Color.Lerp(originalColor, targetColor, timer/1.5f);
			writtenScoretext.color = Color.Lerp(originalColor, targetColor, timer/1.5f);
            yield return new WaitForEndOfFrame();
        }

        text.enabled = false;
		writtenScoretext.enabled = false;
    }
}
