using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The tutorial pages (turning, coins, missiles, shield, boost, ammo, shock wave, flares), opened
/// over the main menu (menuType 0) or over a round (menuType 1). LocalizationManager fills the
/// page strings.
/// </summary>
public class TutorialGUI : MonoBehaviour
{
    public static TutorialGUI instance;

    public int menuType;

    public string[] headerStringData = new string[8];
    public string[] info1StringData = new string[8];
    public string[] flareInfoStringData = new string[8];

    public Text headerText;
    public Text info1Text;
    public Text flareInfoText;
    public Text pageNoText;
    // The picture of each page, shown with its page.
    public GameObject[] pageImages;

    int currentPage;

    void Awake()
    {
        instance = this;
    }

    public void ResetTutorial()
    {
        currentPage = 0;
        ShowPage();
    }

    void ShowPage()
    {
        headerText.text = headerStringData[currentPage];
        info1Text.text = info1StringData[currentPage];
        flareInfoText.text = flareInfoStringData[currentPage];
        pageNoText.text = (currentPage + 1) + "/" + headerStringData.Length;
        for (int i = 0; i < pageImages.Length; i++)
        {
            pageImages[i].SetActive(i == currentPage);
        }
    }

    /// <summary>
    /// Next on the last page closes the tutorial.
    /// </summary>
    public void OnNextButtonClick()
    {
        if (currentPage == headerStringData.Length - 1)
        {
            OnCloseButtonClick();
            return;
        }
        SoundsManager.instance.PlayMenuButtonSound();
        currentPage++;
        ShowPage();
    }

    public void OnPreviousButtonClick()
    {
        SoundsManager.instance.PlayMenuButtonSound();
        if (currentPage > 0)
        {
            currentPage--;
        }
        ShowPage();
    }

    /// <summary>
    /// Back to the screen it was opened over. In a round, play runs again unless the pause screen
    /// is beneath (a focus loss freezes time without opening the pause screen over the tutorial).
    /// </summary>
    public void OnCloseButtonClick()
    {
        SoundsManager.instance.PlayMenuButtonSound();
        gameObject.SetActive(false);
        if (menuType == 1 && !GUIManager.instance.pauseGUI.isActiveAndEnabled)
        {
            PauseGUI.ResumePlayTime();
        }
    }
}
