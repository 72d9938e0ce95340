/*
 * Counts down five seconds while a one-more-chance prompt is shown, then ends the game. OnEnable
 * restarts the timer each time the prompt opens. Pressing either option freezes the countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountDown : MonoBehaviour 
{
    public Text text;
    public float timeLeft = 5.0f;
    public bool pressedUsedCoins;
    public bool pressedWatchingVideo;

    void OnEnable()
    {
        ResetTimer();
    }

	// Update is called once per frame
	void Update () 
    {
        if (!pressedUsedCoins && !pressedWatchingVideo)
        {
            timeLeft -= Time.deltaTime;
            // The display is "0" plus the rounded seconds; for example, 4.6 rounds to 5 and shows
            // "05".
            text.text = "0" + Mathf.Round(timeLeft) ;
        }
        else
        {
            text.text = string.Empty;
        }

        // While either flag is set, timeLeft stops falling, so this timeout can't fire.
        if (timeLeft < 0.0f)
        {
            // The timer is reset before the game-over call, so the timeout fires only once per
            // countdown.
            ResetTimer();
            GUIManager.instance.oneMoreChanceGUI.OnGameOverButtonClick();
        }

    }

    public void ResetTimer()
    {
        timeLeft = 5.0f;
        text.text = "0" + Mathf.Round(timeLeft);
        pressedUsedCoins = false;
        pressedWatchingVideo = false;
    }

    public void PressedUsedCoins()
    {
        pressedUsedCoins = true;
    }
}
