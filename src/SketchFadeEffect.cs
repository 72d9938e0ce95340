/*
 * Detaches a sketch sprite's parent into the shared container, then fades it out and destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SketchFadeEffect : MonoBehaviour
{
    public SpriteRenderer sprite;
    public float fadeTimer = 5.0f;

    // Use this for initialization
    void Start()
    {
        // Objects under a root whose name contains "Missile" are skipped; they are neither moved
        // nor faded.
        if (transform.root.name.Contains("Missile"))
        {
            return;
        }

        // Setting parent keeps the world position, so the sketch stays where it was drawn after
        // its creator moves. SketchLinesContainer.instance must already exist.
        transform.parent.transform.parent = SketchLinesContainer.instance.transform;
        sprite.color = Color.white;
        StartCoroutine(spriteEffect());


    }

    IEnumerator spriteEffect()
    {
        yield return new WaitForSeconds(fadeTimer);

        float lerper = 0;
        var lerpTime = 1f;
        Color targetColor = sprite.color;
        Color startColor = sprite.color;
        targetColor.a = 0f;
        while (lerper < 1)
        {
            // With lerpTime 1 the fade lasts about one second; Color.Lerp clamps values above 1,
            // so the final step is fully transparent.
            lerper += Time.deltaTime / lerpTime;
 
            sprite.color = Color.Lerp(startColor, targetColor, lerper);
            yield return new WaitForEndOfFrame();
        }

        // The whole parent is destroyed, including this object, once the fade finishes.
        Destroy(transform.parent.gameObject);
      
    }
}
