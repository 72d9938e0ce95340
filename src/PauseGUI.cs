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
        if (MainMenuGUI.soundStatus == "true")
        {
            soundButton.image.sprite = MainMenuGUI.instance.soundEnabledImage;
        }
        else
        {
            soundButton.image.sprite = MainMenuGUI.instance.soundDisabledImage;
        }
    }

    public void OnSoundButtonClick()
    {
        Settings.instance.OnSoundButtonClick();
        SoundImage();
    }

    /// <summary>
    /// Resumes play at the mode's speed (survival runs faster).
    /// </summary>
    public void OnCloseButtonClick()
    {
        SoundsManager.instance.PlayMenuButtonSound();
        gameObject.SetActive(false);
        if (ModeSelector.instance.gameMode == GameMode.survival)
        {
            Time.timeScale = GameManager.instance.survivalTimeScale;
        }
        else
        {
            Time.timeScale = 1;
        }
    }
}
