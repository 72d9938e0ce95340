/*
 * Builds the end-of-round screen and routes the player from it to the next screen. Each time the
 * panel is enabled it fills localized labels, shows either the survival time panel or the score
 * panel, and asks CheckWin whether the round was won. A win advances the level once, through
 * MissionManager.gameCompleted, and announces anything unlocked at the new level. A loss lists the
 * career objectives with ticks or crosses. Update keeps the score figures current while the panel
 * is open. Every exit button clears the tick and unlock widgets and resets gameCompleted, so the
 * next win can advance the level again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameOverGUI : MonoBehaviour
{

    #region SINGLETON PATTERN
    /// <summary>
    /// Assigned in Awake. If more than one GameOverGUI wakes, the last one to do so is the one
    /// other scripts reach through this field.
    /// </summary>
    public static GameOverGUI instance;
    #endregion

    /// <summary>
    /// OnEnable keeps exactly one of these two active: timePanel in survival mode, scorePanel in
    /// every other mode.
    /// </summary>
    public GameObject scorePanel;
    public GameObject timePanel;

    /// <summary>
    /// Tints for unlockImageModes when UnlockShopItems announces that survival or time-attack mode
    /// has been unlocked.
    /// </summary>
    public Color survivalColor;
    public Color timeAttackColor;

    /// <summary>
    /// Written only in survival mode, once per enable. In other modes these two texts keep whatever
    /// they last held.
    /// </summary>
    public Text timeText;
    public Text bestTimeText;

    public Text scoreText;
    public Text highScoreText;

    public Text diamondText;
    /// <summary>
    /// CheckWin sets both the text and the colour: green with the level-complete string on a win,
    /// red with the time-up or game-over string on a loss.
    /// </summary>
    public Text WinLooseText;

    public Text coinText;
    public Image coinImage;

    /// <summary>
    /// Paired by index with ObjTickObjects: row i of the objective list is missionsText[i] plus
    /// ObjTickObjects[i]. ShowMissionsWithColors can write up to index 4, so a level with all five
    /// objectives needs five entries in each list.
    /// </summary>
    public List<Text> missionsText;

    /// <summary>
    /// OnEnable makes this button interactable again on every enable. OnGetCoinButtonClick passes
    /// it, together with freeCoinsText, to gmads.GameOver.
    /// </summary>
    public Button GetCoinButton;
    public Button playButton;
    public Button retryButton;

    /// <summary>
    /// Tick images shown beside mission rows. Their sprite is swapped between rightTick and
    /// wrongTick for each objective, and their GameObjects are switched on row by row.
    /// </summary>
    public List<Image> ObjTickObjects;
    public Sprite rightTick;
    public Sprite wrongTick;

    public Color32 green, orange;

    public Button ShopItem1;
    public Button ShopItem2;
    public Button ShopItem3;

    public Text ShopItem1Text;
    public Text ShopItem2Text;
    public Text ShopItem3Text;

    /// <summary>
    /// Target of three calls: GameOver from the coin button, and GameOverI from the shop, play,
    /// retry and main-menu buttons when the game count is even.
    /// </summary>
    public GoogleMobileAdsDemoScript gmads;

    public Text freeCoinsText;
    /// <summary>
    /// Shows the bonus that RewardARandomGift has just added to the special points.
    /// </summary>
    public Text rewardText;

    /// <summary>
    /// DisplayTitleNoAds keeps exactly one of these two buttons active.
    /// </summary>
    public GameObject TitleNoAdsButton;
    public GameObject TitleShareButton;

    //new items unlocked
    public Text newItemsUnlockedText;
    /// <summary>
    /// unlockText1 is shared by the flares and plane announcements, and unlockText2 by the mode,
    /// shield, booster and ammo announcements. Within UnlockShopItems, the last block that writes
    /// one of them decides its text.
    /// </summary>
    public Text unlockText1;
    public Text unlockText2;
    public Image NewItemsUnlockedBG;
    /// <summary>
    /// Icons for the shield, booster and ammo upgrade announcements, in that order. Their sprites
    /// are set from the shield, booster and ammo fields below.
    /// </summary>
    public Image unlockImage1;
    public Image unlockImage2;
    public Image unlockImage3;
    public Image unlockImagePlanes;
    /// <summary>
    /// Switched off at the start of every UnlockShopItems call. It is switched on again only when
    /// the player level matches shopItem14's unlock level.
    /// </summary>
    public Image propeller;
    public Image unlockImageFlares;

    public Image unlockImageModes;
    public Text unlockModeText;

    //2-15 items
    public GameObject shopItem2;
    /// <summary>
    /// shopItem2 through shopItem15 are each read through GetComponent for both ShopItem and
    /// SpriteRenderer, so every one of them must carry both components. UnlockShopItems tests them
    /// in number order.
    /// </summary>
    public GameObject shopItem3;
    public GameObject shopItem4;
    public GameObject shopItem5;
    public GameObject shopItem6;
    public GameObject shopItem7;
    public GameObject shopItem8;
    public GameObject shopItem9;
    public GameObject shopItem10;
    public GameObject shopItem11;
    public GameObject shopItem12;
    public GameObject shopItem13;
    public GameObject shopItem14;
    public GameObject shopItem15;


    /// <summary>
    /// Source of the unlock-level thresholds for flares, shield, booster and ammo. Each of the
    /// three upgrade arrays is read at indices 0 to 4, so each needs at least five elements.
    /// </summary>
    public BuyPowerUps buyPowerUps;
    /// <summary>
    /// Turned on by any unlock announcement and turned off by resetUnlockTextImages and Start.
    /// homeNotifier is turned on only by the two mode unlocks.
    /// </summary>
    public GameObject shopNotifier;
    public GameObject homeNotifier;

    public Sprite shield;
    public Sprite booster;
    public Sprite flares;
    public Sprite ammo;

    /// <summary>
    /// Player level from MissionManager.GetPlayerLevel. It is used as cLevel - 1 to index the
    /// per-level objective arrays, so level 1 reads index 0.
    /// </summary>
    private int cLevel;

    //texts for lang
    [Header("statictext")]
    public Text stimeText;
    /// <summary>
    /// These labels are refilled from LocalizationManager in OnEnable rather than once, so the
    /// current language appears each time the panel opens.
    /// </summary>
    public Text sbestTimeText;
    public Text ssecs1Text;
    public Text ssecs2Text;

    /// <summary>
    /// Runs before any Start, so other objects can reach instance from their own Start.
    /// </summary>
    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Runs on every activation, including re-activation after Deactivate. Each run re-evaluates
    /// the round, grants the score bonus and re-arms the coin button.
    /// </summary>
    private void OnEnable()
    {
        ///String Localization
        stimeText.text = LocalizationManager.TimeString;
        sbestTimeText.text = LocalizationManager.BestTimeString;
        ssecs1Text.text = LocalizationManager.SecsString;
        ssecs2Text.text = LocalizationManager.SecsString;


        // Ticks and mission texts are shown only in career mode. This sets the components' enabled
        // flag, while Start and hideBGImages toggle their GameObjects, and both must be on for an
        // item to show.
        if (ModeSelector.instance.gameMode != GameMode.career)
        {
            // The count of ObjTickObjects also indexes missionsText, so missionsText must have at
            // least as many entries. Only the components are switched here; a row is visible when
            // its GameObject is also active.
            for (int i = 0; i < ObjTickObjects.Count; i++)
            {
                ObjTickObjects[i].enabled = false;  //for showing and hiding ticks in pre and post game
                missionsText[i].enabled = false;    //for showing and hiding mission objective text in same way
            }
        }
        else
        {
            for (int i = 0; i < ObjTickObjects.Count; i++)
            {
                ObjTickObjects[i].enabled = true;
                missionsText[i].enabled = true;
            }
        }

        if (ModeSelector.instance.gameMode == GameMode.survival)
        {
            timePanel.SetActive(true);
            scorePanel.SetActive(false);
            // Example: a time of 7 shows as "07" and 45 as "45". From 100 up the value is printed
            // as it is, for example "120".
            if (ScoreHandler.instance.time < 100)
            {
                timeText.text = ScoreHandler.instance.time.ToString("00"); //two numbers
            }
            else if (ScoreHandler.instance.time >= 100)
            {
                timeText.text = ScoreHandler.instance.time.ToString(); //three numbers
            }

            if (ScoreHandler.instance.bestTime < 100)
            {
                bestTimeText.text = ScoreHandler.instance.bestTime.ToString("00"); //two numbers
            }
            else if (ScoreHandler.instance.bestTime >= 100)
            {
                bestTimeText.text = ScoreHandler.instance.bestTime.ToString(); //three numbers
            }

        }
        else
        {
            // The score and high-score texts on this panel are not written here; Update refreshes
            // them every frame.
            timePanel.SetActive(false);
            scorePanel.SetActive(true);
        }

        // On the very first enable Start calls CheckWin again. The gameCompleted guard inside
        // CheckWin keeps a win from advancing the level twice.
        CheckWin();

        // Called on every enable, so each time the panel opens the bonus is added to the special
        // points again.
        RewardARandomGift();

        GetCoinButton.interactable = true;
    }

    /// <summary>
    /// Runs once for the component's life, after the first OnEnable, so it hides what that first
    /// CheckWin may already have shown.
    /// </summary>
    private void Start()
    {
        // Hides the GameObjects of all tick images and mission rows. ShowMissionsWithColors only
        // turns rows on, so they must start hidden.
        foreach (Image image in ObjTickObjects)
        {
            image.gameObject.SetActive(false);
        }

        foreach (Text text in missionsText)
        {
            text.gameObject.SetActive(false);
        }

        // Puts every unlock widget in its hidden state. UnlockShopItems then activates only the
        // pieces that belong to the current level.
        newItemsUnlockedText.gameObject.SetActive(false);
        unlockImage1.gameObject.SetActive(false);
        unlockImage2.gameObject.SetActive(false);
        unlockImage3.gameObject.SetActive(false);
        unlockImagePlanes.gameObject.SetActive(false);
        unlockImageFlares.gameObject.SetActive(false);
        unlockText1.gameObject.SetActive(false);
        unlockText2.gameObject.SetActive(false);
        NewItemsUnlockedBG.gameObject.SetActive(false);
        unlockImageModes.gameObject.SetActive(false);

        freeCoinsText.gameObject.SetActive(true);
        GetCoinButton.gameObject.SetActive(true);

        // Clears both notifiers. The CheckWin call below turns them on again if this level unlocks
        // something.
        shopNotifier.SetActive(false);
        homeNotifier.SetActive(false);

        // Repeats CheckWin after the hiding above, so a win's unlock announcement or a loss's
        // mission rows reappear after Start has hidden them.
        CheckWin();
        // Runs only here, once per component lifetime, not on each enable. A later change to the
        // ads flag or the subscription shows only if DisplayTitleNoAds is called again.
        DisplayTitleNoAds();
    }

    /// <summary>
    /// Hides the diamond counter and coin icon on one exact screen resolution.
    /// </summary>
    void SetupIPhoneX()
    {
        // Both pixel dimensions must match exactly. A 2436 by 1125 screen, the same size turned
        // sideways, does not match.
        if (Screen.width == 1125 && Screen.height == 2436) // Checking for iPhone X's specific screen size
        {
            diamondText.gameObject.SetActive(false);
            coinImage.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Forwards the click to GameAd.instance.
    /// </summary>
    public void GameAdClick()
    {
        GameAd.instance.OnClickGameAd();
    }

    /// <summary>
    /// Win: shows the completion text, the play button and the unlocks, and advances the level
    /// once. Loss: shows time-up or game-over, the retry button and, in career non-free-play mode,
    /// the mission results.
    /// </summary>
    public void CheckWin()
    {
        // Whether the round was won comes from the in-game GUI's own CheckWin, not from anything
        // computed here.
        if (GUIManager.instance.inGameGUIC.CheckWin())
        {
            // cLevel is not refreshed in this branch; it holds whatever the last GetPlayerLevel
            // call stored. Example: with cLevel at 6 the text is the level prefix, then "5", a
            // space, and the level-complete string.
            WinLooseText.text = LocalizationManager.MainMenuLevelTextString + (cLevel - 1).ToString() + " " + LocalizationManager.GameOverLevelCompleteTextString;

            // Same RGB green (18, 191, 84) as the mission rows that were met.
            WinLooseText.color = new Color32(18, 191, 84, 255); //green

            freeCoinsText.gameObject.SetActive(true);
            GetCoinButton.gameObject.SetActive(true);

            playButton.gameObject.SetActive(true);
            retryButton.gameObject.SetActive(false);

            // gameCompleted stays true until a button handler clears it. That stops the level from
            // advancing more than once per result, however often CheckWin runs while the panel is
            // up.
            if (!MissionManager.instance.gameCompleted)
            {

                MissionManager.instance.IncrementPlayerLevelCount();   //increment level

                MissionManager.instance.gameCompleted = true;
            }

            // Outside the guard, so the announcement is rebuilt on every winning CheckWin call. It
            // runs after the increment call above, so the thresholds are compared with whatever
            // playerLevel holds at that point.
            UnlockShopItems();

        }
        else
        {
            // Time-up is shown only in time-attack mode when the in-game timer has reached zero or
            // below. Every other loss shows game over.
            if (ModeSelector.instance.gameMode == GameMode.timeattack && GUIManager.instance.inGameGUI.timer <= 0)
            {
                WinLooseText.text = LocalizationManager.TimeUpString;
            }
            else
            {
                WinLooseText.text = LocalizationManager.GameOverTextString;
            }

            WinLooseText.color = Color.red;

            // Re-reads the free-play setting first, because the check below depends on it.
            MissionManager.instance.CheckPlayerPrefsForFreePlay();

            // Must come before ShowMissionsWithColors, which indexes every objective array with
            // cLevel - 1.
            GetPlayerLevel(); //get current player level

            // freePlay is a string, so only the exact value "false" enables the mission list.
            if (ModeSelector.instance.gameMode == GameMode.career && MissionManager.instance.freePlay == "false")
            {
                ShowMissionsWithColors();
            }

            freeCoinsText.gameObject.SetActive(true);
            GetCoinButton.gameObject.SetActive(true);

            // On a loss the play button is hidden and retry is offered; the win branch does the
            // reverse.
            playButton.gameObject.SetActive(false);
            retryButton.gameObject.SetActive(true);

        }
    }

    /// <summary>
    /// Adds a quarter of the current score to the special points and shows that amount.
    /// </summary>
    public void RewardARandomGift()
    {
        // Integer arithmetic that truncates. Example: a score of 130 gives 3250 / 100 = 32, and a
        // score of 3 gives 75 / 100 = 0.
        int bonusPoints = ((ScoreHandler.instance.score * 25) / 100);
        ScoreHandler.instance.increaseSpecialPoints(bonusPoints);
        rewardText.text = bonusPoints.ToString();
    }

    /// <summary>
    /// Builds the unlocked-items announcement for the current player level. The mode, plane,
    /// shield, booster and ammo groups are each if/else chains, so within a group only the first
    /// match counts. The groups themselves are independent, so one level can announce several items
    /// at once.
    /// </summary>
    void UnlockShopItems()
    {

        // Reset first, so the propeller shows only when the plane check below matches shopItem14.
        propeller.enabled = false;

        // Survival is tested before time attack. If both unlock levels were equal, only survival
        // would be announced.
        if (MissionManager.instance.playerLevel == ModeSelector.instance.unlockSLev)
        {
            newItemsUnlockedText.gameObject.SetActive(true);
            newItemsUnlockedText.text = LocalizationManager.NewModeUnlockedString;

            unlockText2.text = LocalizationManager.SurvivalModeUnlockString;

            unlockImageModes.color = survivalColor;

            unlockModeText.text = LocalizationManager.MainMenuSurvivalModeString;

            NewItemsUnlockedBG.gameObject.SetActive(true);
            unlockImageModes.gameObject.SetActive(true);
            unlockText2.gameObject.SetActive(true);

            homeNotifier.SetActive(true);
        }
        else if (MissionManager.instance.playerLevel == ModeSelector.instance.unloakTAlev)
        {
            // Same widgets as the survival branch, with the time-attack strings and tint.
            newItemsUnlockedText.gameObject.SetActive(true);
            newItemsUnlockedText.text = LocalizationManager.NewModeUnlockedString;

            unlockText2.text = LocalizationManager.TimeAttackModeUnlockString;

            unlockImageModes.color = timeAttackColor;

            unlockModeText.text = LocalizationManager.MainMenuTimeAttackModeString;

            NewItemsUnlockedBG.gameObject.SetActive(true);
            unlockImageModes.gameObject.SetActive(true);
            unlockText2.gameObject.SetActive(true);

            unlockImageModes.color = timeAttackColor;

            homeNotifier.SetActive(true);
        }
        else
        {
            // Sets the generic header text without activating it. The header becomes visible only
            // if a later block below matches.
            newItemsUnlockedText.text = LocalizationManager.GameOverNewItemsUnlockedTextString;
        }


        //flares unlock
        if (MissionManager.instance.playerLevel == buyPowerUps.flaresUnlocksAtLevel)
        {
            // The flares unlock also grants stock: the count is set to 5 and saved under "fcount",
            // replacing any earlier value rather than adding to it.
            newItemsUnlockedText.gameObject.SetActive(true);
            unlockImageFlares.gameObject.SetActive(true);
            unlockText1.gameObject.SetActive(true);

            unlockImageFlares.GetComponent<Image>().sprite = flares;

            unlockText1.text = LocalizationManager.GameOverFlaresTextString;

            PlayerManager.instance.flaresCount = 5;
            PlayerPrefs.SetInt("fcount", PlayerManager.instance.flaresCount);

            // Writes the flag to prefs and then reads it back, so flaresBought holds exactly what
            // the prefs now store.
            MissionManager.instance.SetFlaresPlayerPrefs("true");
            MissionManager.instance.flaresBought = MissionManager.instance.GetFlaresPlayerPrefs();

            NewItemsUnlockedBG.gameObject.SetActive(true);

            shopNotifier.SetActive(true);
        }


        //planes unlock
        if (MissionManager.instance.playerLevel == shopItem2.GetComponent<ShopItem>().unlocksAtLevel)
        {
            // Plane unlocks are an else-if chain from shopItem2 to shopItem15. If two items share
            // an unlock level, only the lower-numbered one is announced and flagged. This block
            // runs after flares, so its text replaces the flares text in unlockText1.
            newItemsUnlockedText.gameObject.SetActive(true);

            unlockImagePlanes.gameObject.SetActive(true);

            unlockText1.gameObject.SetActive(true);

            // Copies the world sprite of the shop item onto the UI image, so the announcement
            // shows the plane as it appears in the shop.
            unlockImagePlanes.GetComponent<Image>().sprite = shopItem2.GetComponent<SpriteRenderer>().sprite;

            // The localized prefix is followed directly by the GameObject's name, so the name must
            // be readable as it appears in the hierarchy.
            unlockText1.text = LocalizationManager.GameOverNewPlanesAvailableTextString + shopItem2.name;
            // Sets the item's unlocked1 flag. The shop item object itself reads that flag.
            shopItem2.GetComponent<ShopItem>().unlocked1 = true;

            NewItemsUnlockedBG.gameObject.SetActive(true);

            shopNotifier.SetActive(true);
        }
        else if (MissionManager.instance.playerLevel == shopItem3.GetComponent<ShopItem>().unlocksAtLevel)
        {
            newItemsUnlockedText.gameObject.SetActive(true);

            unlockImagePlanes.gameObject.SetActive(true);

            unlockText1.gameObject.SetActive(true);

            unlockImagePlanes.GetComponent<Image>().sprite = shopItem3.GetComponent<SpriteRenderer>().sprite;

            unlockText1.text = LocalizationManager.GameOverNewPlanesAvailableTextString +  shopItem3.name;
            shopItem3.GetComponent<ShopItem>().unlocked1 = true;

            NewItemsUnlockedBG.gameObject.SetActive(true);

            shopNotifier.SetActive(true);
        }
        //4-15
        else if (MissionManager.instance.playerLevel == shopItem4.GetComponent<ShopItem>().unlocksAtLevel)
        {
            newItemsUnlockedText.gameObject.SetActive(true);

            unlockImagePlanes.gameObject.SetActive(true);

            unlockText1.gameObject.SetActive(true);

            unlockImagePlanes.GetComponent<Image>().sprite = shopItem4.GetComponent<SpriteRenderer>().sprite;

            unlockText1.text = LocalizationManager.GameOverNewPlanesAvailableTextString + shopItem4.name;
            shopItem4.GetComponent<ShopItem>().unlocked1 = true;

            NewItemsUnlockedBG.gameObject.SetActive(true);

            shopNotifier.SetActive(true);
        }
        else if (MissionManager.instance.playerLevel == shopItem5.GetComponent<ShopItem>().unlocksAtLevel)
        {
            newItemsUnlockedText.gameObject.SetActive(true);

            unlockImagePlanes.gameObject.SetActive(true);

            unlockText1.gameObject.SetActive(true);

            unlockImagePlanes.GetComponent<Image>().sprite = shopItem5.GetComponent<SpriteRenderer>().sprite;

            unlockText1.text = LocalizationManager.GameOverNewPlanesAvailableTextString + shopItem5.name;
            shopItem5.GetComponent<ShopItem>().unlocked1 = true;

            NewItemsUnlockedBG.gameObject.SetActive(true);

            shopNotifier.SetActive(true);
        }
        else if (MissionManager.instance.playerLevel == shopItem6.GetComponent<ShopItem>().unlocksAtLevel)
        {
            newItemsUnlockedText.gameObject.SetActive(true);

            unlockImagePlanes.gameObject.SetActive(true);

            unlockText1.gameObject.SetActive(true);

            unlockImagePlanes.GetComponent<Image>().sprite = shopItem6.GetComponent<SpriteRenderer>().sprite;

            unlockText1.text = LocalizationManager.GameOverNewPlanesAvailableTextString + shopItem6.name;
            shopItem6.GetComponent<ShopItem>().unlocked1 = true;

            NewItemsUnlockedBG.gameObject.SetActive(true);

            shopNotifier.SetActive(true);
        }
        else if (MissionManager.instance.playerLevel == shopItem7.GetComponent<ShopItem>().unlocksAtLevel)
        {
            newItemsUnlockedText.gameObject.SetActive(true);

            unlockImagePlanes.gameObject.SetActive(true);

            unlockText1.gameObject.SetActive(true);

            unlockImagePlanes.GetComponent<Image>().sprite = shopItem7.GetComponent<SpriteRenderer>().sprite;

            unlockText1.text = LocalizationManager.GameOverNewPlanesAvailableTextString + shopItem7.name;
            shopItem7.GetComponent<ShopItem>().unlocked1 = true;

            NewItemsUnlockedBG.gameObject.SetActive(true);

            shopNotifier.SetActive(true);
        }
        else if (MissionManager.instance.playerLevel == shopItem8.GetComponent<ShopItem>().unlocksAtLevel)
        {
            newItemsUnlockedText.gameObject.SetActive(true);

            unlockImagePlanes.gameObject.SetActive(true);

            unlockText1.gameObject.SetActive(true);

            unlockImagePlanes.GetComponent<Image>().sprite = shopItem8.GetComponent<SpriteRenderer>().sprite;

            unlockText1.text = LocalizationManager.GameOverNewPlanesAvailableTextString + shopItem8.name;
            shopItem8.GetComponent<ShopItem>().unlocked1 = true;

            NewItemsUnlockedBG.gameObject.SetActive(true);

            shopNotifier.SetActive(true);
        }
        else if (MissionManager.instance.playerLevel == shopItem9.GetComponent<ShopItem>().unlocksAtLevel)
        {
            newItemsUnlockedText.gameObject.SetActive(true);

            unlockImagePlanes.gameObject.SetActive(true);

            unlockText1.gameObject.SetActive(true);

            unlockImagePlanes.GetComponent<Image>().sprite = shopItem9.GetComponent<SpriteRenderer>().sprite;

            unlockText1.text = LocalizationManager.GameOverNewPlanesAvailableTextString + shopItem9.name;
            shopItem9.GetComponent<ShopItem>().unlocked1 = true;

            NewItemsUnlockedBG.gameObject.SetActive(true);

            shopNotifier.SetActive(true);
        }
        else if (MissionManager.instance.playerLevel == shopItem10.GetComponent<ShopItem>().unlocksAtLevel)
        {
            newItemsUnlockedText.gameObject.SetActive(true);

            unlockImagePlanes.gameObject.SetActive(true);

            unlockText1.gameObject.SetActive(true);

            unlockImagePlanes.GetComponent<Image>().sprite = shopItem10.GetComponent<SpriteRenderer>().sprite;

            unlockText1.text = LocalizationManager.GameOverNewPlanesAvailableTextString + shopItem10.name;
            shopItem10.GetComponent<ShopItem>().unlocked1 = true;

            NewItemsUnlockedBG.gameObject.SetActive(true);

            shopNotifier.SetActive(true);
        }
        else if (MissionManager.instance.playerLevel == shopItem11.GetComponent<ShopItem>().unlocksAtLevel)
        {
            newItemsUnlockedText.gameObject.SetActive(true);

            unlockImagePlanes.gameObject.SetActive(true);

            unlockText1.gameObject.SetActive(true);

            unlockImagePlanes.GetComponent<Image>().sprite = shopItem11.GetComponent<SpriteRenderer>().sprite;

            unlockText1.text = LocalizationManager.GameOverNewPlanesAvailableTextString + shopItem11.name;
            shopItem11.GetComponent<ShopItem>().unlocked1 = true;

            NewItemsUnlockedBG.gameObject.SetActive(true);

            shopNotifier.SetActive(true);
        }
        else if (MissionManager.instance.playerLevel == shopItem12.GetComponent<ShopItem>().unlocksAtLevel)
        {
            newItemsUnlockedText.gameObject.SetActive(true);

            unlockImagePlanes.gameObject.SetActive(true);

            unlockText1.gameObject.SetActive(true);

            unlockImagePlanes.GetComponent<Image>().sprite = shopItem12.GetComponent<SpriteRenderer>().sprite;

            unlockText1.text = LocalizationManager.GameOverNewPlanesAvailableTextString + shopItem12.name;
            shopItem12.GetComponent<ShopItem>().unlocked1 = true;

            NewItemsUnlockedBG.gameObject.SetActive(true);

            shopNotifier.SetActive(true);
        }
        else if (MissionManager.instance.playerLevel == shopItem13.GetComponent<ShopItem>().unlocksAtLevel)
        {
            newItemsUnlockedText.gameObject.SetActive(true);

            unlockImagePlanes.gameObject.SetActive(true);

            unlockText1.gameObject.SetActive(true);

            unlockImagePlanes.GetComponent<Image>().sprite = shopItem13.GetComponent<SpriteRenderer>().sprite;

            unlockText1.text = LocalizationManager.GameOverNewPlanesAvailableTextString + shopItem13.name;
            shopItem13.GetComponent<ShopItem>().unlocked1 = true;

            NewItemsUnlockedBG.gameObject.SetActive(true);

            shopNotifier.SetActive(true);
        }
        else if (MissionManager.instance.playerLevel == shopItem14.GetComponent<ShopItem>().unlocksAtLevel)
        {
            newItemsUnlockedText.gameObject.SetActive(true);

            unlockImagePlanes.gameObject.SetActive(true);

            unlockText1.gameObject.SetActive(true);

            unlockImagePlanes.GetComponent<Image>().sprite = shopItem14.GetComponent<SpriteRenderer>().sprite;

            unlockText1.text = LocalizationManager.GameOverNewPlanesAvailableTextString + shopItem14.name;
            shopItem14.GetComponent<ShopItem>().unlocked1 = true;

            NewItemsUnlockedBG.gameObject.SetActive(true);

            shopNotifier.SetActive(true);

            // The only plane branch that also shows the propeller image.
            propeller.enabled = true;
        }
        else if (MissionManager.instance.playerLevel == shopItem15.GetComponent<ShopItem>().unlocksAtLevel)
        {
            newItemsUnlockedText.gameObject.SetActive(true);

            unlockImagePlanes.gameObject.SetActive(true);

            unlockText1.gameObject.SetActive(true);

            unlockImagePlanes.GetComponent<Image>().sprite = shopItem15.GetComponent<SpriteRenderer>().sprite;

            unlockText1.text = LocalizationManager.GameOverNewPlanesAvailableTextString + shopItem15.name;
            shopItem15.GetComponent<ShopItem>().unlocked1 = true;

            NewItemsUnlockedBG.gameObject.SetActive(true);

            shopNotifier.SetActive(true);
        }


        //shield
        if (MissionManager.instance.playerLevel == buyPowerUps.shieldUpgradesUnlocksAtLevel[0])
        {
            // Shield stages are tested from index 0 to 4, and only the first match is shown. Its
            // stage text goes into unlockText2, where it replaces a mode-unlock text written
            // earlier.
            newItemsUnlockedText.gameObject.SetActive(true);
            unlockImage1.gameObject.SetActive(true);
            unlockText2.gameObject.SetActive(true);

            unlockImage1.GetComponent<Image>().sprite = shield;

            // The stage number in the string follows the array index that matched: index 0 gives
            // stage 1, and so on up to stage 5.
            unlockText2.text = LocalizationManager.GameOverUpgradeShieldStage1TextString;

            NewItemsUnlockedBG.gameObject.SetActive(true);

            shopNotifier.SetActive(true);
        }
        else if (MissionManager.instance.playerLevel == buyPowerUps.shieldUpgradesUnlocksAtLevel[1])
        {
            newItemsUnlockedText.gameObject.SetActive(true);
            unlockImage1.gameObject.SetActive(true);
            unlockText2.gameObject.SetActive(true);

            unlockImage1.GetComponent<Image>().sprite = shield;

            unlockText2.text = LocalizationManager.GameOverUpgradeShieldStage2TextString;

            NewItemsUnlockedBG.gameObject.SetActive(true);

            shopNotifier.SetActive(true);
        }
        else if (MissionManager.instance.playerLevel == buyPowerUps.shieldUpgradesUnlocksAtLevel[2])
        {
            newItemsUnlockedText.gameObject.SetActive(true);
            unlockImage1.gameObject.SetActive(true);
            unlockText2.gameObject.SetActive(true);

            unlockImage1.GetComponent<Image>().sprite = shield;

            unlockText2.text = LocalizationManager.GameOverUpgradeShieldStage3TextString;

            NewItemsUnlockedBG.gameObject.SetActive(true);

            shopNotifier.SetActive(true);
        }
        else if (MissionManager.instance.playerLevel == buyPowerUps.shieldUpgradesUnlocksAtLevel[3])
        {
            newItemsUnlockedText.gameObject.SetActive(true);
            unlockImage1.gameObject.SetActive(true);
            unlockText2.gameObject.SetActive(true);

            unlockImage1.GetComponent<Image>().sprite = shield;

            unlockText2.text = LocalizationManager.GameOverUpgradeShieldStage4TextString;

            NewItemsUnlockedBG.gameObject.SetActive(true);

            shopNotifier.SetActive(true);
        }
        else if (MissionManager.instance.playerLevel == buyPowerUps.shieldUpgradesUnlocksAtLevel[4])
        {
            newItemsUnlockedText.gameObject.SetActive(true);
            unlockImage1.gameObject.SetActive(true);
            unlockText2.gameObject.SetActive(true);

            unlockImage1.GetComponent<Image>().sprite = shield;

            unlockText2.text = LocalizationManager.GameOverUpgradeShieldStage5TextString;

            NewItemsUnlockedBG.gameObject.SetActive(true);

            shopNotifier.SetActive(true);
        }

        //booster
        if (MissionManager.instance.playerLevel == buyPowerUps.boosterUpgradeUnlocksAtLevel[0])
        {
            // Unlike the shield blocks, the booster blocks do not turn on NewItemsUnlockedBG. The
            // background shows only if an earlier block in this call turned it on.
            newItemsUnlockedText.gameObject.SetActive(true);
            unlockImage2.gameObject.SetActive(true);
            unlockText2.gameObject.SetActive(true);

            unlockImage2.GetComponent<Image>().sprite = booster;

            unlockText2.text = LocalizationManager.GameOverUpgradeBoostStage1TextString;

            shopNotifier.SetActive(true);
        }
        else if (MissionManager.instance.playerLevel == buyPowerUps.boosterUpgradeUnlocksAtLevel[1])
        {
            newItemsUnlockedText.gameObject.SetActive(true);
            unlockImage2.gameObject.SetActive(true);
            unlockText2.gameObject.SetActive(true);

            unlockImage2.GetComponent<Image>().sprite = booster;

            unlockText2.text = LocalizationManager.GameOverUpgradeBoostStage2TextString;

            shopNotifier.SetActive(true);
        }
        else if (MissionManager.instance.playerLevel == buyPowerUps.boosterUpgradeUnlocksAtLevel[2])
        {
            newItemsUnlockedText.gameObject.SetActive(true);
            unlockImage2.gameObject.SetActive(true);
            unlockText2.gameObject.SetActive(true);

            unlockImage2.GetComponent<Image>().sprite = booster;

            unlockText2.text = LocalizationManager.GameOverUpgradeBoostStage3TextString;

            shopNotifier.SetActive(true);
        }
        else if (MissionManager.instance.playerLevel == buyPowerUps.boosterUpgradeUnlocksAtLevel[3])
        {
            newItemsUnlockedText.gameObject.SetActive(true);
            unlockImage2.gameObject.SetActive(true);
            unlockText2.gameObject.SetActive(true);

            unlockImage2.GetComponent<Image>().sprite = booster;

            unlockText2.text = LocalizationManager.GameOverUpgradeBoostStage4TextString;

            shopNotifier.SetActive(true);
        }
        else if (MissionManager.instance.playerLevel == buyPowerUps.boosterUpgradeUnlocksAtLevel[4])
        {
            newItemsUnlockedText.gameObject.SetActive(true);
            unlockImage2.gameObject.SetActive(true);
            unlockText2.gameObject.SetActive(true);

            unlockImage2.GetComponent<Image>().sprite = booster;

            unlockText2.text = LocalizationManager.GameOverUpgradeBoostStage5TextString;

            shopNotifier.SetActive(true);
        }


        //ammo
        if (MissionManager.instance.playerLevel == buyPowerUps.ammoUpgradeUnlocksAtLevel[0])
        {
            // The last group to write unlockText2, so when several groups match the same level,
            // this text is the one shown.
            newItemsUnlockedText.gameObject.SetActive(true);
            unlockImage3.gameObject.SetActive(true);
            unlockText2.gameObject.SetActive(true);

            unlockImage3.GetComponent<Image>().sprite = ammo;

            unlockText2.text = LocalizationManager.GameOverUpgradeShieldStage1TextString;

            shopNotifier.SetActive(true);
        }
        else if (MissionManager.instance.playerLevel == buyPowerUps.ammoUpgradeUnlocksAtLevel[1])
        {
            newItemsUnlockedText.gameObject.SetActive(true);
            unlockImage3.gameObject.SetActive(true);
            unlockText2.gameObject.SetActive(true);

            unlockImage3.GetComponent<Image>().sprite = ammo;

            unlockText2.text = LocalizationManager.GameOverUpgradeShieldStage2TextString;

            shopNotifier.SetActive(true);
        }
        else if (MissionManager.instance.playerLevel == buyPowerUps.ammoUpgradeUnlocksAtLevel[2])
        {
            newItemsUnlockedText.gameObject.SetActive(true);
            unlockImage3.gameObject.SetActive(true);
            unlockText2.gameObject.SetActive(true);

            unlockImage3.GetComponent<Image>().sprite = ammo;

            unlockText2.text = LocalizationManager.GameOverUpgradeShieldStage3TextString;

            shopNotifier.SetActive(true);
        }
        else if (MissionManager.instance.playerLevel == buyPowerUps.ammoUpgradeUnlocksAtLevel[3])
        {
            newItemsUnlockedText.gameObject.SetActive(true);
            unlockImage3.gameObject.SetActive(true);
            unlockText2.gameObject.SetActive(true);

            unlockImage3.GetComponent<Image>().sprite = ammo;

            unlockText2.text = LocalizationManager.GameOverUpgradeShieldStage4TextString;

            shopNotifier.SetActive(true);
        }
        else if (MissionManager.instance.playerLevel == buyPowerUps.ammoUpgradeUnlocksAtLevel[4])
        {
            newItemsUnlockedText.gameObject.SetActive(true);
            unlockImage3.gameObject.SetActive(true);
            unlockText2.gameObject.SetActive(true);

            unlockImage3.GetComponent<Image>().sprite = ammo;

            unlockText2.text = LocalizationManager.GameOverUpgradeShieldStage5TextString;

            shopNotifier.SetActive(true);
        }
    }

    /// <summary>
    /// Hides the GameObjects of every tick and mission row. It is called before leaving the screen,
    /// so rows from this loss do not reappear the next time the panel opens.
    /// </summary>
    private void hideBGImages()
    {
        foreach (Image image in ObjTickObjects)
        {
            image.gameObject.SetActive(false);
        }

        foreach (Text text in missionsText)
        {
            text.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Chooses between the no-ads button and the share button.
    /// </summary>
    public void DisplayTitleNoAds()
    {
        // GameManager.ads is compared as a string. Either the exact value "true" or an active VIP
        // subscription shows the share button in place of the no-ads button.
        if (GameManager.ads == "true" || SaveManager.Instance.state.isVIPSub) //if ads un-purchased, or subscribed
        {
            TitleNoAdsButton.SetActive(false);
            TitleShareButton.SetActive(true);
        }
        else
        {
            TitleNoAdsButton.SetActive(true);
            TitleShareButton.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

        // Refreshes every frame while the panel is active, so score changes made elsewhere, such
        // as the bonus, show at once.
        scoreText.text = "" + ScoreHandler.instance.score;
        // Each mode has its own high-score field. In a mode outside these three, highScoreText
        // keeps its previous text.
        if (ModeSelector.instance.gameMode == GameMode.career)
        {
            highScoreText.text = "" + ScoreHandler.instance.highScore;
        }
        else if (ModeSelector.instance.gameMode == GameMode.survival)
        {
            highScoreText.text = "" + ScoreHandler.instance.highScoreS;
        }
        else if (ModeSelector.instance.gameMode == GameMode.timeattack)
        {
            highScoreText.text = "" + ScoreHandler.instance.highScoreTA;
        }
        // Shows the running special-points total, which RewardARandomGift has raised on this
        // enable.
        diamondText.text = "" + ScoreHandler.instance.specialPoints;
    }

    //level not completed, mission failed
    private void ShowMissionsWithColors()
    {
        // Each objective is a string per level, and "0" means the level does not use it. An
        // objective's row is the number of earlier objectives whose value is not "0". Example:
        // values "0","3","0","5","0" put objective 2 in row 0 and objective 4 in row 1. Each block
        // shows its row in green with rightTick when the in-game GUI reports it met, or in red
        // with wrongTick otherwise.
        if (MissionManager.instance.missionsObjectives1Time[cLevel - 1] != "0")
        {
            if (GUIManager.instance.inGameGUIC.Obj1C)
            {
                missionsText[0].gameObject.SetActive(true);
                // Met objectives show only the target wrapped in the two localized parts. Failed
                // ones below add the progress reached in brackets.
                missionsText[0].text = LocalizationManager.PreGameObjective1TextString1 + MissionManager.instance.missionsObjectives1Time[cLevel - 1] + LocalizationManager.PreGameObjective1TextString2;
                missionsText[0].color = new Color32(18, 191, 84, 255); //green
                ObjTickObjects[0].gameObject.SetActive(true);
                ObjTickObjects[0].GetComponent<Image>().sprite = rightTick;
            }
            else
            {
                missionsText[0].gameObject.SetActive(true);
                // A failed time objective adds timeSurvived in brackets, followed by the same
                // suffix string used after the target.
                missionsText[0].text = LocalizationManager.PreGameObjective1TextString1 + MissionManager.instance.missionsObjectives1Time[cLevel - 1] + LocalizationManager.PreGameObjective1TextString2 
                                                        + " (" + MissionManager.instance.timeSurvived + LocalizationManager.PreGameObjective1TextString2 + ")";
                missionsText[0].color = Color.red;            
                ObjTickObjects[0].gameObject.SetActive(true);
                ObjTickObjects[0].GetComponent<Image>().sprite = wrongTick;
            }
        }

        // Objective 2 goes to row 0 when objective 1 is "0", and to row 1 otherwise.
        if (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "0")
        {
            if (GUIManager.instance.inGameGUIC.Obj2C)
            {
                //just one did not happen
                if (MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0")
                {
                    missionsText[0].gameObject.SetActive(true);

                    // A target of exactly "1" takes a different suffix string from every other
                    // count.
                    if (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "1")
                    {
                        missionsText[0].text = LocalizationManager.PreGameObjective2Text1String1 + MissionManager.instance.missionsObjectives2Power[cLevel - 1] + LocalizationManager.PreGameObjective2Text1String2;
                    }
                    else
                    {
                        missionsText[0].text = LocalizationManager.PreGameObjective2Text1String1 + MissionManager.instance.missionsObjectives2Power[cLevel - 1] + LocalizationManager.PreGameObjective2Text2String3;
                    }

                    missionsText[0].color = new Color32(18, 191, 84, 255); //green                            
                    ObjTickObjects[0].gameObject.SetActive(true);
                    ObjTickObjects[0].GetComponent<Image>().sprite = rightTick;
                }
                else  //all 3 happened
                {
                    missionsText[1].gameObject.SetActive(true);

                    if (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "1")
                    {
                        missionsText[1].text = LocalizationManager.PreGameObjective2Text1String1 + MissionManager.instance.missionsObjectives2Power[cLevel - 1] + LocalizationManager.PreGameObjective2Text1String2;
                    }
                    else
                    {
                        missionsText[1].text = LocalizationManager.PreGameObjective2Text1String1 + MissionManager.instance.missionsObjectives2Power[cLevel - 1] + LocalizationManager.PreGameObjective2Text2String3;
                    }

                    
                    missionsText[1].color = new Color32(18, 191, 84, 255); //green                            
                    ObjTickObjects[1].gameObject.SetActive(true);
                    ObjTickObjects[1].GetComponent<Image>().sprite = rightTick;
                }
            }
            else
            {
                //just one did not happen
                if (MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0")
                {
                    missionsText[0].gameObject.SetActive(true);

                    if (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "1")
                    {
                        // Failure text adds "(collected/target" followed by a localized suffix, a
                        // closing bracket and a newline. Example: 2 of 3 collected gives " (2/3" +
                        // suffix + ")".
                        missionsText[0].text = LocalizationManager.PreGameObjective2Text1String1 + MissionManager.instance.missionsObjectives2Power[cLevel - 1] + LocalizationManager.PreGameObjective2Text1String2 +
                                               " (" + MissionManager.instance.powersCollected + "/" + MissionManager.instance.missionsObjectives2Power[cLevel - 1] + LocalizationManager.PreGameObjective2Text2String4 + ")\n";
                    }
                    else
                    {
                        missionsText[0].text = LocalizationManager.PreGameObjective2Text1String1 + MissionManager.instance.missionsObjectives2Power[cLevel - 1] + LocalizationManager.PreGameObjective2Text2String3 +
                                               " (" + MissionManager.instance.powersCollected + "/" + MissionManager.instance.missionsObjectives2Power[cLevel - 1] + LocalizationManager.PreGameObjective2Text2String4 + ")\n";
                    }
                    
                    missionsText[0].color = Color.red;                            
                    ObjTickObjects[0].gameObject.SetActive(true);
                    ObjTickObjects[0].GetComponent<Image>().sprite = wrongTick;
                }
                else  //all 3 did not happen
                {
                    missionsText[1].gameObject.SetActive(true);

                    if (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "1")
                    {
                        missionsText[1].text = LocalizationManager.PreGameObjective2Text1String1 + MissionManager.instance.missionsObjectives2Power[cLevel - 1] + LocalizationManager.PreGameObjective2Text1String2 +
                                               " (" + MissionManager.instance.powersCollected + "/" + MissionManager.instance.missionsObjectives2Power[cLevel - 1] + LocalizationManager.PreGameObjective2Text2String4 + ")\n";
                    }
                    else
                    {
                        missionsText[1].text = LocalizationManager.PreGameObjective2Text1String1 + MissionManager.instance.missionsObjectives2Power[cLevel - 1] + LocalizationManager.PreGameObjective2Text2String3 +
                                               " (" + MissionManager.instance.powersCollected + "/" + MissionManager.instance.missionsObjectives2Power[cLevel - 1] + LocalizationManager.PreGameObjective2Text2String4 + ")\n";
                    }

                    
                    missionsText[1].color = Color.red;                     
                    ObjTickObjects[1].gameObject.SetActive(true);
                    ObjTickObjects[1].GetComponent<Image>().sprite = wrongTick;
                }
            }
        }

        // Objective 3 takes row 0 when objectives 1 and 2 are both "0", row 1 when exactly one of
        // them is "0", and row 2 when neither is.
        if (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] != "0")
        {
            if (GUIManager.instance.inGameGUIC.Obj3C)
            {
                //if one objective is not displayed
                if (MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0" && MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0")
                {
                    missionsText[0].gameObject.SetActive(true);
                    missionsText[0].text = LocalizationManager.PreGameObjective3TextString1 + MissionManager.instance.missionsObjectives3Flares[cLevel - 1] + LocalizationManager.PreGameObjective3TextString2 + "\n"; 
                    missionsText[0].color = new Color32(18, 191, 84, 255); //green                            
                    ObjTickObjects[0].gameObject.SetActive(true);
                    ObjTickObjects[0].GetComponent<Image>().sprite = rightTick;
                }
                else if (MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0" || MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0")
                {
                    // Reached only after the both-"0" test has failed, so this OR matches exactly
                    // one "0" among objectives 1 and 2.
                    missionsText[1].gameObject.SetActive(true);
                    missionsText[1].text = LocalizationManager.PreGameObjective3TextString1 + MissionManager.instance.missionsObjectives3Flares[cLevel - 1] + LocalizationManager.PreGameObjective3TextString2 + "\n"; 
                    missionsText[1].color = new Color32(18, 191, 84, 255); //green                            
                    ObjTickObjects[1].gameObject.SetActive(true);
                    ObjTickObjects[1].GetComponent<Image>().sprite = rightTick;
                }
                else
                {
                    // Both earlier objectives are set, so this is the third row.
                    missionsText[2].gameObject.SetActive(true);
                    missionsText[2].text = LocalizationManager.PreGameObjective3TextString1 + MissionManager.instance.missionsObjectives3Flares[cLevel - 1] + LocalizationManager.PreGameObjective3TextString2 + "\n"; 
                    missionsText[2].color = new Color32(18, 191, 84, 255); //green                            
                    ObjTickObjects[2].gameObject.SetActive(true);
                    ObjTickObjects[2].GetComponent<Image>().sprite = rightTick;
                }
            }
            else
            {
                //if one objective is not displayed
                if (MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0" && MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0")
                {
                    missionsText[0].gameObject.SetActive(true);
                    missionsText[0].text = LocalizationManager.PreGameObjective3TextString1 + MissionManager.instance.missionsObjectives3Flares[cLevel - 1] + LocalizationManager.PreGameObjective3TextString2 +
                                           " (" + MissionManager.instance.missilesDestroyByFlares + "/" + MissionManager.instance.missionsObjectives3Flares[cLevel - 1] + ")\n";
                    missionsText[0].color = Color.red;                            
                    ObjTickObjects[0].gameObject.SetActive(true);
                    ObjTickObjects[0].GetComponent<Image>().sprite = wrongTick;
                }
                else if (MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0" || MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0")
                {
                    missionsText[1].gameObject.SetActive(true);
                    missionsText[1].text = LocalizationManager.PreGameObjective3TextString1 + MissionManager.instance.missionsObjectives3Flares[cLevel - 1] + LocalizationManager.PreGameObjective3TextString2 +
                                           " (" + MissionManager.instance.missilesDestroyByFlares + "/" + MissionManager.instance.missionsObjectives3Flares[cLevel - 1] + ")\n";
                    missionsText[1].color = Color.red;                            
                    ObjTickObjects[1].gameObject.SetActive(true);
                    ObjTickObjects[1].GetComponent<Image>().sprite = wrongTick;
                }
                else
                {
                    missionsText[2].gameObject.SetActive(true);
                    missionsText[2].text = LocalizationManager.PreGameObjective3TextString1 + MissionManager.instance.missionsObjectives3Flares[cLevel - 1] + LocalizationManager.PreGameObjective3TextString2 +
                                           " (" + MissionManager.instance.missilesDestroyByFlares + "/" + MissionManager.instance.missionsObjectives3Flares[cLevel - 1] + ")\n";
                    missionsText[2].color = Color.red;                     
                    ObjTickObjects[2].gameObject.SetActive(true);
                    ObjTickObjects[2].GetComponent<Image>().sprite = wrongTick;
                }
            }
        }

        // Objective 4's row counts how many of objectives 1 to 3 are set. The branches below test
        // none set, exactly one, and exactly two; the final else covers all three set and uses row
        // 3.
        if (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] != "0")
        {
            if (GUIManager.instance.inGameGUIC.Obj4C)
            {
                //if one objective is not displayed
                if (MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0" && MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0" && MissionManager.instance.missionsObjectives3Flares[cLevel - 1] == "0")
                {
                    missionsText[0].gameObject.SetActive(true);
                    // This row uses the objective-3 prefix string with the evade count and the
                    // objective-4 suffix.
                    missionsText[0].text = LocalizationManager.PreGameObjective3TextString1 + MissionManager.instance.missionsObjectives4Evades[cLevel - 1] + LocalizationManager.PreGameObjective4TextString + "\n"; 
                    missionsText[0].color = new Color32(18, 191, 84, 255); //green                            
                    ObjTickObjects[0].gameObject.SetActive(true);
                    ObjTickObjects[0].GetComponent<Image>().sprite = rightTick;
                }
                else if ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] == "0") || 
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] == "0")) ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] != "0")))
                {
                    // The three OR groups are the three ways for exactly one of objectives 1 to 3
                    // to be set.
                    missionsText[1].gameObject.SetActive(true);
                    missionsText[1].text = LocalizationManager.PreGameObjective3TextString1 + MissionManager.instance.missionsObjectives4Evades[cLevel - 1] + LocalizationManager.PreGameObjective4TextString + "\n"; 
                    missionsText[1].color = new Color32(18, 191, 84, 255); //green                            
                    ObjTickObjects[1].gameObject.SetActive(true);
                    ObjTickObjects[1].GetComponent<Image>().sprite = rightTick;
                }
                else if ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] == "0") || 
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] != "0")) ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] != "0")))
                {
                    // The three OR groups are the three ways for exactly two of objectives 1 to 3
                    // to be set.
                    missionsText[2].gameObject.SetActive(true);
                    missionsText[2].text = LocalizationManager.PreGameObjective3TextString1 + MissionManager.instance.missionsObjectives4Evades[cLevel - 1] + LocalizationManager.PreGameObjective4TextString + "\n"; 
                    missionsText[2].color = new Color32(18, 191, 84, 255); //green                            
                    ObjTickObjects[2].gameObject.SetActive(true);
                    ObjTickObjects[2].GetComponent<Image>().sprite = rightTick;
                }
                else
                {
                    missionsText[3].gameObject.SetActive(true);
                    missionsText[3].text = LocalizationManager.PreGameObjective3TextString1 + MissionManager.instance.missionsObjectives4Evades[cLevel - 1] + LocalizationManager.PreGameObjective4TextString + "\n"; 
                    missionsText[3].color = new Color32(18, 191, 84, 255); //green                            
                    ObjTickObjects[3].gameObject.SetActive(true);
                    ObjTickObjects[3].GetComponent<Image>().sprite = rightTick;
                }
            }
            else
            {
                //if one objective is not displayed
                if (MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0" && MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0" && MissionManager.instance.missionsObjectives3Flares[cLevel - 1] == "0")
                {
                    missionsText[0].gameObject.SetActive(true);
                    // Failure progress counts missilesDestroyed against the evade target, with no
                    // localized suffix inside the brackets.
                    missionsText[0].text = LocalizationManager.PreGameObjective3TextString1 + MissionManager.instance.missionsObjectives4Evades[cLevel - 1] + LocalizationManager.PreGameObjective4TextString +
                                           " (" + MissionManager.instance.missilesDestroyed + "/" + MissionManager.instance.missionsObjectives4Evades[cLevel - 1] + ")\n";
                    missionsText[0].color = Color.red;                           
                    ObjTickObjects[0].gameObject.SetActive(true);
                    ObjTickObjects[0].GetComponent<Image>().sprite = wrongTick;
                }
                else if ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] == "0") ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] == "0")) ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] != "0")))
                {
                    missionsText[1].gameObject.SetActive(true);
                    missionsText[1].text = LocalizationManager.PreGameObjective3TextString1 + MissionManager.instance.missionsObjectives4Evades[cLevel - 1] + LocalizationManager.PreGameObjective4TextString +
                                           " (" + MissionManager.instance.missilesDestroyed + "/" + MissionManager.instance.missionsObjectives4Evades[cLevel - 1] + ")\n";
                    missionsText[1].color = Color.red;                                
                    ObjTickObjects[1].gameObject.SetActive(true);
                    ObjTickObjects[1].GetComponent<Image>().sprite = wrongTick;
                }
                else if ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] == "0") ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] != "0")) ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] != "0")))
                {
                    missionsText[2].gameObject.SetActive(true);
                    missionsText[2].text = LocalizationManager.PreGameObjective3TextString1 + MissionManager.instance.missionsObjectives4Evades[cLevel - 1] + LocalizationManager.PreGameObjective4TextString +
                                           " (" + MissionManager.instance.missilesDestroyed + "/" + MissionManager.instance.missionsObjectives4Evades[cLevel - 1] + ")\n";
                    missionsText[2].color = Color.red;
                   
                    ObjTickObjects[2].gameObject.SetActive(true);
                    ObjTickObjects[2].GetComponent<Image>().sprite = wrongTick;
                }
                else
                {
                    missionsText[3].gameObject.SetActive(true);
                    missionsText[3].text = LocalizationManager.PreGameObjective3TextString1 + MissionManager.instance.missionsObjectives4Evades[cLevel - 1] + LocalizationManager.PreGameObjective4TextString +
                                           " (" + MissionManager.instance.missilesDestroyed + "/" + MissionManager.instance.missionsObjectives4Evades[cLevel - 1] + ")\n";
                    missionsText[3].color = Color.red;
                    ObjTickObjects[3].gameObject.SetActive(true);
                    ObjTickObjects[3].GetComponent<Image>().sprite = wrongTick;
                }
            }
        }

        // Objective 5's row counts how many of objectives 1 to 4 are set, from row 0 up to row 4.
        // Example: objectives 1 and 3 set gives row 2. The OR groups below list every pattern for
        // one set, two set and three set, and the final else covers all four.
        if (MissionManager.instance.missionsObjectives5CoinPoints[cLevel - 1] != "0")
        {
            if (GUIManager.instance.inGameGUIC.Obj5C)
            {
                //if one objective is not displayed
                if (MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0" && MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0" && MissionManager.instance.missionsObjectives3Flares[cLevel - 1] == "0" && MissionManager.instance.missionsObjectives4Evades[cLevel - 1] == "0")
                {
                    missionsText[0].gameObject.SetActive(true);
                    missionsText[0].text = LocalizationManager.PreGameObjective2Text1String1 + MissionManager.instance.missionsObjectives5CoinPoints[cLevel - 1] + LocalizationManager.PreGameObjective5TextString + "\n"; 
                    missionsText[0].color = new Color32(18, 191, 84, 255); //green                             
                    ObjTickObjects[0].gameObject.SetActive(true);
                    ObjTickObjects[0].GetComponent<Image>().sprite = rightTick;
                }
                else if ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] == "0") || 
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] == "0")) ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] == "0")) ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] != "0")))
                {
                    // The four OR groups are the ways for exactly one of objectives 1 to 4 to be
                    // set.
                    missionsText[1].gameObject.SetActive(true);
                    missionsText[1].text = LocalizationManager.PreGameObjective2Text1String1 + MissionManager.instance.missionsObjectives5CoinPoints[cLevel - 1] + LocalizationManager.PreGameObjective5TextString + "\n"; 
                    missionsText[1].color = new Color32(18, 191, 84, 255); //green                          
                    ObjTickObjects[1].gameObject.SetActive(true);
                    ObjTickObjects[1].GetComponent<Image>().sprite = rightTick;
                }
                else if ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] == "0") ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] == "0")) ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] != "0")) ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] != "0")) ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] == "0")) ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] != "0")))
                {
                    // The six OR groups are the six ways for exactly two of the four earlier
                    // objectives to be set.
                    missionsText[2].gameObject.SetActive(true);
                    missionsText[2].text = LocalizationManager.PreGameObjective2Text1String1 + MissionManager.instance.missionsObjectives5CoinPoints[cLevel - 1] + LocalizationManager.PreGameObjective5TextString + "\n"; 
                    missionsText[2].color = new Color32(18, 191, 84, 255); //green                            
                    ObjTickObjects[2].gameObject.SetActive(true);
                    ObjTickObjects[2].GetComponent<Image>().sprite = rightTick;
                }
                else if ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] == "0") ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] != "0")) ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] != "0")) ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] != "0")))
                {
                    // The four OR groups are the ways for exactly three of the four earlier
                    // objectives to be set.
                    missionsText[3].gameObject.SetActive(true);
                    missionsText[3].text = LocalizationManager.PreGameObjective2Text1String1 + MissionManager.instance.missionsObjectives5CoinPoints[cLevel - 1] + LocalizationManager.PreGameObjective5TextString + "\n"; 
                    missionsText[3].color = new Color32(18, 191, 84, 255); //green                            
                    ObjTickObjects[3].gameObject.SetActive(true);
                    ObjTickObjects[3].GetComponent<Image>().sprite = rightTick;
                }
                else
                {
                    // All four earlier objectives are set, so this is the fifth row; both lists
                    // need index 4.
                    missionsText[4].gameObject.SetActive(true);
                    missionsText[4].text = LocalizationManager.PreGameObjective2Text1String1 + MissionManager.instance.missionsObjectives5CoinPoints[cLevel - 1] + LocalizationManager.PreGameObjective5TextString + "\n"; 
                    missionsText[4].color = new Color32(18, 191, 84, 255); //green                            
                    ObjTickObjects[4].gameObject.SetActive(true);
                    ObjTickObjects[4].GetComponent<Image>().sprite = rightTick;
                }
            }
            else
            {
                //if one objective is not displayed
                if (MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0" && MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0" && MissionManager.instance.missionsObjectives3Flares[cLevel - 1] == "0" && MissionManager.instance.missionsObjectives4Evades[cLevel - 1] == "0")
                {
                    missionsText[0].gameObject.SetActive(true);
                    // Failure progress shows coinPointsCollected against the target, followed by
                    // the same localized suffix as the power-up progress.
                    missionsText[0].text = LocalizationManager.PreGameObjective2Text1String1 + MissionManager.instance.missionsObjectives5CoinPoints[cLevel - 1] + LocalizationManager.PreGameObjective5TextString +
                                          " (" + MissionManager.instance.coinPointsCollected + "/" + MissionManager.instance.missionsObjectives5CoinPoints[cLevel - 1] + LocalizationManager.PreGameObjective2Text2String4 + ")\n";
                    missionsText[0].color = Color.red;                           
                    ObjTickObjects[0].gameObject.SetActive(true);
                    ObjTickObjects[0].GetComponent<Image>().sprite = wrongTick;
                }
                else if ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] == "0") ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] == "0")) ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] == "0")) ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] != "0")))
                {
                    missionsText[1].gameObject.SetActive(true);
                    missionsText[1].text = LocalizationManager.PreGameObjective2Text1String1 + MissionManager.instance.missionsObjectives5CoinPoints[cLevel - 1] + LocalizationManager.PreGameObjective5TextString +
                                          " (" + MissionManager.instance.coinPointsCollected + "/" + MissionManager.instance.missionsObjectives5CoinPoints[cLevel - 1] + LocalizationManager.PreGameObjective2Text2String4 + ")\n";
                    missionsText[1].color = Color.red;                             
                    ObjTickObjects[1].gameObject.SetActive(true);
                    ObjTickObjects[1].GetComponent<Image>().sprite = wrongTick;
                }
                else if ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] == "0") ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] == "0")) ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] != "0")) ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] != "0")) ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] == "0")) ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] != "0")))
                {
                    missionsText[2].gameObject.SetActive(true);
                    missionsText[2].text = LocalizationManager.PreGameObjective2Text1String1 + MissionManager.instance.missionsObjectives5CoinPoints[cLevel - 1] + LocalizationManager.PreGameObjective5TextString +
                                           " (" + MissionManager.instance.coinPointsCollected + "/" + MissionManager.instance.missionsObjectives5CoinPoints[cLevel - 1] + LocalizationManager.PreGameObjective2Text2String4 + ")\n";
                    missionsText[2].color = Color.red;
                    ObjTickObjects[2].gameObject.SetActive(true);
                    ObjTickObjects[2].GetComponent<Image>().sprite = wrongTick;
                }
                else if ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] == "0") ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] != "0")) ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] != "0")) ||
                        ((MissionManager.instance.missionsObjectives1Time[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "0") && (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] == "0") && (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] != "0")))
                {
                    missionsText[3].gameObject.SetActive(true);
                    missionsText[3].text = LocalizationManager.PreGameObjective2Text1String1 + MissionManager.instance.missionsObjectives5CoinPoints[cLevel - 1] + LocalizationManager.PreGameObjective5TextString +
                                           " (" + MissionManager.instance.coinPointsCollected + "/" + MissionManager.instance.missionsObjectives5CoinPoints[cLevel - 1] + LocalizationManager.PreGameObjective2Text2String4 + ")\n";
                    missionsText[3].color = Color.red;
                   
                    ObjTickObjects[3].gameObject.SetActive(true);
                    ObjTickObjects[3].GetComponent<Image>().sprite = wrongTick;
                }
                else
                {
                    missionsText[4].gameObject.SetActive(true);
                    missionsText[4].text = LocalizationManager.PreGameObjective2Text1String1 + MissionManager.instance.missionsObjectives5CoinPoints[cLevel - 1] + LocalizationManager.PreGameObjective5TextString +
                                          " (" + MissionManager.instance.coinPointsCollected + "/" + MissionManager.instance.missionsObjectives5CoinPoints[cLevel - 1] + LocalizationManager.PreGameObjective2Text2String4 + ")\n";
                    missionsText[4].color = Color.red;
                    ObjTickObjects[4].gameObject.SetActive(true);
                    ObjTickObjects[4].GetComponent<Image>().sprite = wrongTick;
                }
            }
        }
    }

    /// <summary>
    /// Stores the level that MissionManager reports. CheckWin's loss branch calls it before the
    /// mission rows are built.
    /// </summary>
    public void GetPlayerLevel()
    {
        cLevel = MissionManager.instance.GetPlayerLevel();  //load it from playerpref
    }

    /// <summary>
    /// Stays on this screen. It does not hide rows or deactivate the panel.
    /// </summary>
    public void OnGetCoinButtonClick()
    {
        SoundsManager.instance.PlayMenuButtonSound();

        // Clearing the flag lets the next win advance the level again. Every exit handler below
        // clears it as well.
        MissionManager.instance.gameCompleted = false;          //for incrementing level count

        MissionManager.instance.ResetAllMissionGoalsCount();    //for showing reset tick correctly on gameover page
        
        // Passes the button and its caption along, so gmads.GameOver can act on them directly.
        gmads.GameOver(GetCoinButton, freeCoinsText);

    }

    /// <summary>
    /// Clears this screen's widgets, closes the panel and opens the shop. The shop's power-up items
    /// are refreshed after the shop GUI is shown.
    /// </summary>
    public void OnBallShopClick()
    {
        SoundsManager.instance.PlayMenuButtonSound();

        MissionManager.instance.ResetAllMissionGoalsCount();    //for showing reset tick correctly on gameover page

        hideBGImages();

        // SetActive(false) does not stop this method. The calls after it still run, and OnEnable
        // runs again the next time the panel is shown.
        Deactivate();

        resetUnlockTextImages();

        MissionManager.instance.gameCompleted = false;          //for incrementing level count

        // Only on even game counts. Example: a count of 4 calls GameOverI, and a count of 5 skips
        // it.
        if (ScoreHandler.instance.numberOfGames % 2 == 0)
        {
            gmads.GameOverI();
        }

        GUIManager.instance.ShowShopGUI();

        BuyPowerUps.instance.SetPowerUpItems();
    }

    /// <summary>
    /// Only plays the click sound.
    /// </summary>
    public void OnRemoveAdsButtonClick()
    {
        SoundsManager.instance.PlayMenuButtonSound();
    }

    /// <summary>
    /// Only plays the click sound.
    /// </summary>
    public void OnRestorePurchaseButtonClick()
    {
        SoundsManager.instance.PlayMenuButtonSound();
    }

    /// <summary>
    /// Clears this screen's widgets but leaves the panel active, so the player comes back to the
    /// same result after the leaderboard.
    /// </summary>
    public void OnLeaderboardButtonClick()
    {
        SoundsManager.instance.PlayMenuButtonSound();
        MissionManager.instance.ResetAllMissionGoalsCount();    //for showing reset tick correctly on gameover page

        hideBGImages();
        resetUnlockTextImages();

        MissionManager.instance.gameCompleted = false;          //for incrementing level count

        Leaderboard.instance.showLeaderboard();
    }

    /// <summary>
    /// Leaves the panel and its widgets as they are. The menu argument is passed straight through
    /// to ShareManager.
    /// </summary>
    public void OnShareButtonClick(string menu)
    {
        SoundsManager.instance.PlayMenuButtonSound();

        MissionManager.instance.gameCompleted = false;          //for incrementing level count

        MissionManager.instance.ResetAllMissionGoalsCount();    //for showing reset tick correctly on gameover page

        // Shares the career-mode high score whatever mode was played.
        ShareManager.instance.share(menu, ScoreHandler.instance.highScore);
    }

    /// <summary>
    /// Closes this screen and opens the pre-game screen. The free-play setting is re-read before
    /// the branch choice, and the even-count GameOverI call comes first.
    /// </summary>
    public void OnPlayButtonClick()
    {
        SoundsManager.instance.PlayMenuButtonSound();

        MissionManager.instance.ResetAllMissionGoalsCount();    //for showing reset tick correctly on gameover page

        MissionManager.instance.gameCompleted = false;          //for incrementing level count

        Deactivate();

        hideBGImages();

        resetUnlockTextImages();

        //if free-play is off, wait for pre-game gui before spawn wave
        MissionManager.instance.CheckPlayerPrefsForFreePlay();

        if (ScoreHandler.instance.numberOfGames % 2 == 0)
        {
            gmads.GameOverI();
        }

        // Every branch opens the pre-game screen. Only career mode without free play also loads
        // the current level into it.
        if (MissionManager.instance.freePlay == "false" && ModeSelector.instance.gameMode == GameMode.career)
        {
            GUIManager.instance.ShowPreGameGUI();
            // Must follow ShowPreGameGUI so the pre-game screen shows the current level number.
            PreGameGUI.instance.GetPlayerLevel();  //get current level number
        }
        else if (MissionManager.instance.freePlay == "false" && ModeSelector.instance.gameMode == GameMode.survival)
        {
            GUIManager.instance.ShowPreGameGUI();
        }
        else if (MissionManager.instance.freePlay == "false" && ModeSelector.instance.gameMode == GameMode.timeattack)
        {
            GUIManager.instance.ShowPreGameGUI();
        }
        else
        {
            GUIManager.instance.ShowPreGameGUI();
        }
    }

    /// <summary>
    /// Uses the freePlay value already held, without re-reading PlayerPrefs. Career non-free-play
    /// retries also show tips.
    /// </summary>
    public void OnRetryButtonClick()
    {
        // The panel is closed before the pre-game screen opens. Like Play, the even-count
        // GameOverI call runs first.
        SoundsManager.instance.PlayMenuButtonSound();

        hideBGImages();

        resetUnlockTextImages();

        Deactivate();

        MissionManager.instance.gameCompleted = false;          //for incrementing level count

        MissionManager.instance.ResetAllMissionGoalsCount();    //for showing reset tick correctly on gameover page

        //if free-play is off, wait for pre-game gui before spawn wave
        if (ScoreHandler.instance.numberOfGames % 2 == 0)
        {
            gmads.GameOverI();
        }

        if (MissionManager.instance.freePlay == "false" && ModeSelector.instance.gameMode == GameMode.career)
        {
            GUIManager.instance.ShowPreGameGUI();
            // Tips are shown only for career retries without free play, after the pre-game screen
            // is open.
            PreGameGUI.instance.showTips();
        }
        else if (MissionManager.instance.freePlay == "false" && ModeSelector.instance.gameMode == GameMode.survival)
        {
            GUIManager.instance.ShowPreGameGUI();
        }
        else if (MissionManager.instance.freePlay == "false" && ModeSelector.instance.gameMode == GameMode.timeattack)
        {
            GUIManager.instance.ShowPreGameGUI();
        }
        else
        {
            GUIManager.instance.ShowPreGameGUI();
        }
    }

    /// <summary>
    /// Hides every widget that UnlockShopItems can turn on, and both notifiers, so a later win
    /// starts with a blank announcement. The propeller's enabled flag is left alone here;
    /// UnlockShopItems resets it.
    /// </summary>
    private void resetUnlockTextImages()
    {
        unlockImage1.gameObject.SetActive(false);
        unlockText1.gameObject.SetActive(false);

        unlockImagePlanes.gameObject.SetActive(false);

        unlockImage2.gameObject.SetActive(false);
        unlockText2.gameObject.SetActive(false);

        unlockImage3.gameObject.SetActive(false);

        newItemsUnlockedText.gameObject.SetActive(false);
        NewItemsUnlockedBG.gameObject.SetActive(false);

        unlockImageFlares.gameObject.SetActive(false);

        shopNotifier.SetActive(false);
        homeNotifier.SetActive(false);

        unlockImageModes.gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns to the main menu after clearing this screen. The free-play setting is re-read after
    /// the menu has been shown.
    /// </summary>
    public void OnMainMenuButtonClick()
    {
        SoundsManager.instance.PlayMenuButtonSound();

        hideBGImages();

        Deactivate();

        resetUnlockTextImages();

        MissionManager.instance.ResetAllMissionGoalsCount();    //for showing reset tick correctly on gameover page

        if (ScoreHandler.instance.numberOfGames % 2 == 0)
        {
            gmads.GameOverI();
        }

        MissionManager.instance.gameCompleted = false;          //for incrementing level count

        GUIManager.instance.ShowMainMenuGUI();
        MissionManager.instance.CheckPlayerPrefsForFreePlay();
    }

    /// <summary>
    /// Deactivating the GameObject means the next activation runs OnEnable again, which rebuilds
    /// the whole result.
    /// </summary>
    public void Deactivate()
    {
        gameObject.SetActive(false);
    }
}
