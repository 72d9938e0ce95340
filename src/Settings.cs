using UnityEngine;

/// <summary>
/// The settings screen over the main menu: sound on/off and the steering control choice (0 the
/// on-screen stick, 1 without it), both saved.
/// </summary>
public class Settings : MonoBehaviour
{
    public static Settings instance;

    public GameObject settingsGUI;
    public int controllerIndex;
    // One highlight per control choice, shown on the chosen one.
    public GameObject[] controllerSelected;

    void Awake()
    {
        instance = this;
        controllerIndex = PlayerPrefs.GetInt("ControllerIndex");
    }

    void Start()
    {
        ShowControllerChoice();
    }

    /// <summary>
    /// Turns the sound off or on: kept as "SoundStatus" ("true"/"false", as the main menu reads
    /// it), applied to the listener volume and to the main menu's sound icon.
    /// </summary>
    public void OnSoundButtonClick()
    {
        bool on = MainMenuGUI.soundStatus != "true";
        MainMenuGUI.soundStatus = on ? "true" : "false";
        AudioListener.volume = on ? 1 : 0;
        MainMenuGUI.instance.audioBtn.image.sprite = on ? MainMenuGUI.instance.soundEnabledImage : MainMenuGUI.instance.soundDisabledImage;
        PlayerPrefs.SetString("SoundStatus", MainMenuGUI.soundStatus);
        PlayerPrefs.Save();
        SoundsManager.instance.PlayMenuButtonSound();
    }

    public void OnControllerButtonClick(int index)
    {
        SoundsManager.instance.PlayMenuButtonSound();
        controllerIndex = index;
        PlayerPrefs.SetInt("ControllerIndex", controllerIndex);
        PlayerPrefs.Save();
        ShowControllerChoice();
    }

    void ShowControllerChoice()
    {
        for (int i = 0; i < controllerSelected.Length; i++)
        {
            controllerSelected[i].SetActive(i == controllerIndex);
        }
    }

    public void Home()
    {
        SoundsManager.instance.PlayMenuButtonSound();
        settingsGUI.SetActive(false);
    }
}
