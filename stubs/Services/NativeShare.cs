// Stands in for the NativeShare plugin (the device's share sheet). There is no share sheet here:
// at the end of the frame it prints the text that would be shared.
using System.Collections;
using UnityEngine;

public static class NativeShare
{
    public static IEnumerator ShareScreenshotWithText(string text)
    {
        yield return new WaitForEndOfFrame();
        Engine.Print("Share: " + text);
    }
}
