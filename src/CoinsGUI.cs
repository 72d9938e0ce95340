/*
 * Drives the coin purchase screen. Awake publishes a static instance that other scripts use to
 * fill the shop titles and prices. The points label is refreshed from ScoreHandler every frame.
 * The home button reopens whichever menu MissionManager recorded as previous, then hides this
 * screen. The no-ads button's interactable state follows the GameManager.ads string.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CoinsGUI : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so each newly awakened copy replaces the reference other scripts use to
    /// reach this screen.
    /// </summary>
    public static CoinsGUI instance;
    public Text specialPointsText;
    public Image coinImage;
    public Button TitleNoAdsButton;
    /// <summary>
    /// Slots 0 to 4 are written by SetShopCoinsData, and shopItemPrice the same way by
    /// SetShopCoinsCostData, so both lists need at least five entries.
    /// </summary>
    public List<Text> shopItemTitle;
    public List<Text> shopItemPrice;
    public GameObject shopItemContainer;
    public GridLayoutGroup panel;
    public Button backButton;
    public Button panelbackButton;
    public Text versionText;
    public Text infoText;

    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        infoText.text = LocalizationManager.puchaseCoinInfoString;
    }

    /// <summary>
    /// Acts only on an exact 1125 by 2436 screen. It rewrites just the y of each anchoredPosition
    /// for the points label, coin icon, both back buttons and version text, keeping x. Any other
    /// resolution leaves the layout unchanged.
    /// </summary>
    void SetupIPhoneX()
    {
        // iPhone X
        if (Screen.width == 1125 && Screen.height == 2436)
        {
            Vector2 specialPointsPos = specialPointsText.rectTransform.anchoredPosition;
            specialPointsPos.y = -53f;
            specialPointsText.rectTransform.anchoredPosition = specialPointsPos;
            Vector2 coinImagePos = coinImage.rectTransform.anchoredPosition;
            coinImagePos.y = -40f;
            coinImage.rectTransform.anchoredPosition = coinImagePos;

            Vector2 backButtonPos = backButton.gameObject.GetComponent<RectTransform>().anchoredPosition;
            backButtonPos.y = -38.5f;
            backButton.gameObject.GetComponent<RectTransform>().anchoredPosition = backButtonPos;

            Vector2 panelBackButtonPos = panelbackButton.gameObject.GetComponent<RectTransform>().anchoredPosition;
            panelBackButtonPos.y = -38.5f;
            panelbackButton.gameObject.GetComponent<RectTransform>().anchoredPosition = panelBackButtonPos;

            Vector2 versionTextPos = versionText.rectTransform.anchoredPosition;
            versionTextPos.y = 10f;
            versionText.rectTransform.anchoredPosition = versionTextPos;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Rewritten every frame, so the label tracks specialPoints without any callback when
        // points change.
        specialPointsText.text = ScoreHandler.instance.specialPoints.ToString();
    }

    public void onHomeButtonClick()
    {
        SoundsManager.instance.PlayMenuButtonSound();
        // A previousMenu value that matches no branch shows no menu, but the screen is still
        // deactivated below.
        if (MissionManager.instance.previousMenu == "main")
        {
            GUIManager.instance.ShowMainMenuGUI();
            Plane.instance.gameObject.SetActive(true);
        }
        else if (MissionManager.instance.previousMenu == "shop")
        {
            // Refreshes the confirm button and power-up sprites through BuyPowerUps before
            // revealing the container's first child, which must exist or GetChild throws.
            GUIManager.instance.ShowShopGUI();

            // Disable confirm button
            BuyPowerUps.instance.PlayerPrefsChecker();

            // Set item sprites based on the powerup
            BuyPowerUps.instance.SetPowerUpItems();

            // Enable powerup Container
            GameObject powerUp = shopItemContainer.transform.GetChild(0).gameObject;
            powerUp.SetActive(true);
        }
        else if (MissionManager.instance.previousMenu == "oneMoreChance")
        {
            GUIManager.instance.ShowOneMoreChanceGUI();
        }
        else if (MissionManager.instance.previousMenu == "multi")
        {
            GUIManager.instance.multiPregame.gameObject.SetActive(true);
        }

        Deactivate();
    }

    public void Deactivate()
    {
        this.gameObject.SetActive(false);
    }

    public void DisplayTitleNoAds(){
        // Compares strings, not booleans: any value other than exactly "false" or "true" leaves
        // the button's current interactable state untouched.
        if (GameManager.ads == "false")
            TitleNoAdsButton.interactable = true;
        else if (GameManager.ads == "true")
            TitleNoAdsButton.interactable = false;
    }

    public void SetShopCoinsData(string coins0, string coins1, string coins2, string coins3, string coins4)
    {
        shopItemTitle[0].text = coins0;
        shopItemTitle[1].text = coins1;
        shopItemTitle[2].text = coins2;
        shopItemTitle[3].text = coins3;
        shopItemTitle[4].text = coins4;
    }
    public void SetShopCoinsCostData(string price0 , string price1, string price2, string price3, string price4)
    {
        shopItemPrice[0].text = price0;
        shopItemPrice[1].text = price1;
        shopItemPrice[2].text = price2;
        shopItemPrice[3].text = price3;
        shopItemPrice[4].text = price4;
    }
}
