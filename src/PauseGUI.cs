using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The pause screen over a round: play stays frozen (time scale 0) while it is open.
/// </summary>
public class PauseGUI : MonoBehaviour
{
    public static PauseGUI instance;

    public Button soundButton;

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        Time.timeScale = 0;
    }

    /// <summary>
    /// Shows the sound icon for the current sound setting.
    /// </summary>
    public void SoundImage()
    {
        soundButton.image.sprite = MainMenuGUI.soundStatus == "true" ? MainMenuGUI.instance.soundEnabledImage : MainMenuGUI.instance.soundDisabledImage;
    }

    public void OnSoundButtonClick()
    {
        Settings.instance.OnSoundButtonClick();
        SoundImage();
    }

    public void OnCloseButtonClick()
    {
        SoundsManager.instance.PlayMenuButtonSound();
        gameObject.SetActive(false);
        ResumePlayTime();
    }

    /// <summary>
    /// Resumes play at the mode's speed (survival runs faster).
    /// </summary>
    public static void ResumePlayTime()
    {
        Time.timeScale = ModeSelector.instance.gameMode == GameMode.survival ? GameManager.instance.survivalTimeScale : 1;
    }
}
