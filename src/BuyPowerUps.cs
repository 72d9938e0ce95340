using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;

public class BuyPowerUps : MonoBehaviour
{
    //Script Components
    public static BuyPowerUps instance;

    ///Item values
    public int flaresUnlocksAtLevel = 10;
    public int shieldUnlocksAtLevel = 3;
    public int boosterUnlocksAtLevel = 3;
    public int ammoUnlocksAtLevel = 3;

    ///Item costs
    public int flareCost = 10;
    public List<int> shieldCost;
    public List<int> boosterCost;
    public List<int> ammoCost;

    //Unlock Levels
    public List<int> shieldUpgradesUnlocksAtLevel;
    public List<int> boosterUpgradeUnlocksAtLevel;
    public List<int> ammoUpgradeUnlocksAtLevel;

    ///Unlock Text
    public Text unlockFlareText;
    public Text unlockShieldText;
    public Text unlockBoosterText;
    public Text unlockAmmoText;

    //Gold Coin Images
    public Image coinImageFlare;
    public Image coinImageShield;
    public Image coinImageBooster;
    public Image coinImageAmmo;

    ///Button
    public Button flare;
    public Button shield;
    public Button booster;
    public Button ammo;

    //Multiplier Text
    public Text multiplierFlareText;
    public Text multiplierShieldText;
    public Text multiplierBoosterText;
    public Text multiplierAmmoText;

    //Start buy text
    public Text flareButtonText;
    public Text shieldButtonText;
    public Text boosterButtonText;
    public Text ammoButtonText;

    //Pref Multipliers
    private bool shieldCompletelyUpgraded;
    private bool boosterCompletelyUpgraded;
    private bool ammoCompletelyUpgraded;

    ///Player prefs values
    private int fmultiplierLimit = 1;
    private int smultiplierLimit = 21;
    private int bmultiplierLimit = 21;
    private int amultiplierLimit = 21;
    private int fmultiplier;
    private int smultiplier;
    private int bmultiplier;
    private int amultiplier;

    ///Shop upgrades start values
    private int shieldIndex;
    private int boosterIndex;
    private int ammoIndex;

    ///Shop upgrade power values
    public Text rotationAngleText;
    public Text speedMultiplierText;
    private int shieldTimer = 7;
    private int boosterTimer = 7;
    private int ammoTimer = 7;
    public int shieldTimerIncremental = 3;
    public int boosterTimerIncremental = 3;
    public int ammoTimerIncremental = 3;

    ///Flares max limit
    public int flaresMaxLimit = 5;

    //Dot upgrade indicators
    public List<Image> shieldUpgradeDots;
    public List<Image> boosterUpgradeDots;
    public List<Image> ammoUpgradeDots;
    public List<int> speedBoosterTimerIncreUpgradeIconsImage;
    public Sprite grayDotImage;
    public Sprite blueDotImage;
    public Sprite redDotImage;

    //Popup window
    public GameObject popupPanel;
    public GameObject shopItemContainer;

    void Awake()
    {
        instance = this; //Sets script to be accessible by other scripts
    }

    // Use this for initialization
    void Start()
    {
        PlayerPrefsChecker(); //Checks for player prefs
        
        SetPowerUpItems(); //Sets the power items
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Rebuilds every shop tile from saved state. Indexes are re-read from PlayerPrefs here, so it
    /// can be called again after purchases or a level change to refresh the whole screen.
    /// </summary>
    public void SetPowerUpItems()
    {
        //Gets the shield and booster indexes
        shieldIndex = GetShieldIndex();
        boosterIndex = GetBoosterIndex();
        // These overwrite the starting value of 7 with the saved multipliers, so the shown time
        // comes from PlayerPrefs rather than the field initialisers.
        shieldTimer = GetSMultiplier();
        boosterTimer = GetBMultiplier();


        //Sets the multiplier text
        multiplierFlareText.text = PlayerPrefs.GetInt("fcount") + "/" + flaresMaxLimit.ToString();
        multiplierShieldText.text = shieldTimer + LocalizationManager.ShopShieldTimeTextString;
        multiplierBoosterText.text = boosterTimer + LocalizationManager.ShopBoostTimeTextString;

        // Dots are filled first, so the fully-upgraded flags they set hold for the checks below.
        // They read the plane's current timers, not the saved indexes.
        SetupShieldUpgradeImages(); //Sets the shield upgrade unlock item image
        SetupBoosterUpgradeImages(); //Sets the booster upgrade unlock item image
        SetupAmmoUpgradeImages(); //Sets the ammo upgrade unlock item image

        ///Sets buy buttons to be interactable dependant on if player has the level required
        if (MissionManager.instance.playerLevel >= flaresUnlocksAtLevel) ///If user is unlocked for flares
        {
            MissionManager.instance.flaresUnlocked = true; //Sets the var in mission manager that flares are unlocked (Used for missions)
            flare.GetComponentInChildren<Text>().color = new Color(0.42745098f, 0.83137256f, 0.30588236f, 1f); //Sets the text to be a green-ish color
            flare.GetComponentInChildren<Text>().text = LocalizationManager.ShopFlaresBuyTextString; //Sets the text buyabel text
            coinImageFlare.gameObject.SetActive(true); //Activates the gold coin image
            unlockFlareText.text = flareCost.ToString(); //Sets the text of cost
            // Holding the maximum disables buying, and the in-memory count is pulled back to the
            // limit if it was above it.
            if (PlayerManager.instance.flaresCount >= flaresMaxLimit)
            {
                PlayerManager.instance.flaresCount = flaresMaxLimit;
                flare.interactable = false;
            }
            else
            {
                flare.interactable = true; //Sets the button to be interactable
            }
            multiplierFlareText.text = PlayerPrefs.GetInt("fcount") + "/" + flaresMaxLimit.ToString(); //Sets the ammount of flares(This is now counted on by the real flares count)
        }
        else
        {
            flare.interactable = false; //Sets the button to be NOT interactable
            flare.GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f, 1f); //Sets the text color to be white
            flare.GetComponentInChildren<Text>().text = LocalizationManager.ShopRightLockedString; //Sets the text to tell the player it's locked
            coinImageFlare.gameObject.SetActive(false); //Deactivates the gold coin image
            unlockFlareText.text = LocalizationManager.ShopTopGreyUnlockTextString + flaresUnlocksAtLevel.ToString(); //Text to tell player what level they need to be for it to unlock
        }
        // The unlock check uses the level needed for the next step, not the first step. An item
        // that was already bought can still show as locked when its next step needs a higher
        // level.
        if (MissionManager.instance.playerLevel >= shieldUpgradesUnlocksAtLevel[GetShieldIndex()]) ///If user is unlocked for shield upgrade
        {
            MissionManager.instance.shieldUnlocked = true; //Sets the var in mission manager that shield upgrade is unlocked (Used for missions)
            shield.GetComponentInChildren<Text>().color = new Color(0.42745098f, 0.83137256f, 0.30588236f, 1f); //Sets the text to be a green-ish color
            shield.GetComponentInChildren<Text>().text = LocalizationManager.ShopShieldUpgradeTextString; //Sets the text upgradeable text
            // The text under the item shows the timer value the next purchase would grant, taken
            // from the shared timer table at the current index.
            multiplierShieldText.text = speedBoosterTimerIncreUpgradeIconsImage[GetShieldIndex()] + LocalizationManager.ShopShieldTimeTextString; //Sets the shield upgrade text under the item
            coinImageShield.gameObject.SetActive(true); //Activates the gold coin image
            unlockShieldText.text = shieldCost[shieldIndex].ToString(); //Sets the text of cost
            // This flag is set by the dot setup, which runs at the start of this method.
            if (shieldCompletelyUpgraded)
            {
                shield.interactable = false;
                coinImageShield.gameObject.SetActive(false);
                unlockShieldText.text = string.Empty;
            }
            else
            {
                shield.interactable = true; //Sets the button to be interactable
            }
        }
        else
        {
            shield.interactable = false; //Sets the button to be NOT interactable
            shield.GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f, 1f); //Sets the text color to be white
            shield.GetComponentInChildren<Text>().text = LocalizationManager.ShopRightLockedString; //Sets the text to tell the player it's locked
            multiplierShieldText.text = speedBoosterTimerIncreUpgradeIconsImage[GetShieldIndex()] + LocalizationManager.ShopShieldTimeTextString; //Sets the shield upgrade text under the item
            coinImageShield.gameObject.SetActive(false); //Deactivates the gold coin image
            unlockShieldText.text = LocalizationManager.ShopTopGreyUnlockTextString + shieldUpgradesUnlocksAtLevel[GetShieldIndex()].ToString(); //Text to tell player what level they need to be for it to unlock
        }

        if (MissionManager.instance.playerLevel >= boosterUpgradeUnlocksAtLevel[GetBoosterIndex()]) ///If user is unlocked for booster upgrade
        {
            MissionManager.instance.boosterUnlocked = true; //Sets the var in mission manager that booster upgrade is unlocked (Used for missions)
            booster.GetComponentInChildren<Text>().color = new Color(0.42745098f, 0.83137256f, 0.30588236f, 1f); //Sets the text to be a green-ish color
            booster.GetComponentInChildren<Text>().text = LocalizationManager.ShopBoostUpgradeTextString; //Sets the text upgradeable text
            multiplierBoosterText.text = speedBoosterTimerIncreUpgradeIconsImage[GetBoosterIndex()] + LocalizationManager.ShopBoostTimeTextString; //Sets the booster upgrade text under the item
            coinImageBooster.gameObject.SetActive(true); //Activates the gold coin image
            unlockBoosterText.text = boosterCost[boosterIndex].ToString(); //Sets the text of cost
            if (boosterCompletelyUpgraded)
            {
                booster.interactable = false;
                coinImageBooster.gameObject.SetActive(false);
                unlockBoosterText.text = string.Empty;
            }
            else
            {
                booster.interactable = true; //Sets the button to be interactable
            }
        }
        else
        {
            booster.interactable = false; //Sets the button to be NOT interactable
            booster.GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f, 1f); //Sets the text color to be white
            booster.GetComponentInChildren<Text>().text = LocalizationManager.ShopRightLockedString; //Sets the text to tell the player it's locked
            multiplierBoosterText.text = speedBoosterTimerIncreUpgradeIconsImage[GetBoosterIndex()] + LocalizationManager.ShopBoostTimeTextString; //Sets the booster upgrade text under the item
            coinImageBooster.gameObject.SetActive(false); //Deactivates the gold coin image
            unlockBoosterText.text = LocalizationManager.ShopTopGreyUnlockTextString + boosterUpgradeUnlocksAtLevel[GetBoosterIndex()].ToString(); //Text to tell player what level they need to be for it to unlock
        }

        if (MissionManager.instance.playerLevel >= ammoUpgradeUnlocksAtLevel[GetAmmoIndex()]) ///If user is unlocked ammo upgrade
        {
            MissionManager.instance.ammoUnlocked = true; //Sets the var in mission manager that ammo upgrade is unlocked (Used for missions)
            ammo.GetComponentInChildren<Text>().color = new Color(0.42745098f, 0.83137256f, 0.30588236f, 1f); //Sets the text to be a green-ish color
            ammo.GetComponentInChildren<Text>().text = LocalizationManager.ShopBoostUpgradeTextString; //Sets the text upgradeable text
            multiplierAmmoText.text = speedBoosterTimerIncreUpgradeIconsImage[GetAmmoIndex()] + LocalizationManager.ShopShieldTimeTextString; //Sets the ammo upgrade text under the item
            coinImageAmmo.gameObject.SetActive(true); //Activates the gold coin image
            unlockAmmoText.text = ammoCost[ammoIndex].ToString(); //Sets the text of cost
            if (ammoCompletelyUpgraded)
            {
                ammo.interactable = false;
                coinImageAmmo.gameObject.SetActive(false);
                unlockAmmoText.text = string.Empty;
            }
            else
            {
                ammo.interactable = true; //Sets the button to be interactable
            }
        }
        else
        {
            ammo.interactable = false; //Sets the button to be NOT interactable
            ammo.GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f, 1f); //Sets the text color to be white
            ammo.GetComponentInChildren<Text>().text = LocalizationManager.ShopRightLockedString; //Sets the text to tell the player it's locked
            multiplierAmmoText.text = speedBoosterTimerIncreUpgradeIconsImage[GetAmmoIndex()] + LocalizationManager.ShopShieldTimeTextString; //Sets the ammo upgrade text under the item
            coinImageAmmo.gameObject.SetActive(false); //Deactivates the gold coin image
            unlockAmmoText.text = LocalizationManager.ShopTopGreyUnlockTextString + ammoUpgradeUnlocksAtLevel[GetAmmoIndex()].ToString(); //Text to tell player what level they need to be for it to unlock
        }

    }

    /// <summary>
    /// Makes sure every key exists before anything reads it. Start calls this before
    /// SetPowerUpItems for that reason.
    /// </summary>
    public void PlayerPrefsChecker()
    {
        //Sets prefs if the check doesn't find a key
        if (PlayerPrefs.HasKey("fmultiplier"))
        {
            fmultiplier = PlayerPrefs.GetInt("fmultiplier");
        }
        else
        {
            PlayerPrefs.SetInt("fmultiplier", 1);
            fmultiplier = PlayerPrefs.GetInt("fmultiplier");
        }
        if (PlayerPrefs.HasKey("smultiplier"))
        {
            smultiplier = PlayerPrefs.GetInt("smultiplier");
        }
        else
        {
            // The index fields are still 0 here, because the index keys are only loaded further
            // down. A new player's multipliers therefore start from the first entry of the timer
            // table.
            PlayerPrefs.SetInt("smultiplier", speedBoosterTimerIncreUpgradeIconsImage[shieldIndex]);
            smultiplier = PlayerPrefs.GetInt("smultiplier");
        }
        if (PlayerPrefs.HasKey("bmultiplier"))
        {
            bmultiplier = PlayerPrefs.GetInt("bmultiplier");
        }
        else
        {
            PlayerPrefs.SetInt("bmultiplier", speedBoosterTimerIncreUpgradeIconsImage[boosterIndex]);
            bmultiplier = PlayerPrefs.GetInt("bmultiplier");
        }
        if (PlayerPrefs.HasKey("amultiplier"))
        {
            amultiplier = PlayerPrefs.GetInt("amultiplier");
        }
        else
        {
            PlayerPrefs.SetInt("amultiplier", speedBoosterTimerIncreUpgradeIconsImage[boosterIndex]);
            amultiplier = PlayerPrefs.GetInt("amultiplier");
        }
        // A missing index key means no upgrades bought, so the index starts at step 0.
        if (PlayerPrefs.HasKey("shieldIndex"))
        {
            shieldIndex = PlayerPrefs.GetInt("shieldIndex");
        }
        else
        {
            PlayerPrefs.SetInt("shieldIndex", 0);
            shieldIndex = PlayerPrefs.GetInt("shieldIndex");
        }
        if (PlayerPrefs.HasKey("boosterIndex"))
        {
            boosterIndex = PlayerPrefs.GetInt("boosterIndex");
        }
        else
        {
            PlayerPrefs.SetInt("boosterIndex", 0);
            boosterIndex = PlayerPrefs.GetInt("boosterIndex");
        }
        if (PlayerPrefs.HasKey("ammoIndex"))
        {
            ammoIndex = PlayerPrefs.GetInt("ammoIndex");
        }
        else
        {
            PlayerPrefs.SetInt("ammoIndex", 0);
            ammoIndex = PlayerPrefs.GetInt("ammoIndex");
        }
    }

    ///Gets for player prefs
    public int GetShieldTimer()
    {
        return shieldTimer;
    }
    public int GetBoosterTimer()
    {
        return boosterTimer;
    }
    public int GetAmmoTimer()
    {
        return ammoTimer;
    }
    /// <summary>
    /// Each getter reloads from PlayerPrefs and caches the value in its field, so the field follows
    /// the saved value after every call.
    /// </summary>
    public int GetFMultiplier()
    {
        return fmultiplier = PlayerPrefs.GetInt("fmultiplier");
    }
    /// <summary>
    /// Each setter writes the key first and then reads it back, keeping the field equal to what is
    /// stored.
    /// </summary>
    private void SetFMultiplier(int fmul)
    {
        PlayerPrefs.SetInt("fmultiplier", fmul);
        fmultiplier = GetFMultiplier();
    }
    public int GetSMultiplier()
    {
        return smultiplier = PlayerPrefs.GetInt("smultiplier");
    }
    private void SetSMultiplier(int smul)
    {
        PlayerPrefs.SetInt("smultiplier", smul);
        smultiplier = GetSMultiplier();
    }
    public int GetBMultiplier()
    {
        return bmultiplier = PlayerPrefs.GetInt("bmultiplier");
    }
    private void SetBMultiplier(int bmul)
    {
        PlayerPrefs.SetInt("bmultiplier", bmul);
        bmultiplier = GetBMultiplier();
    }
    public int GetAMultiplier()
    {
        return amultiplier = PlayerPrefs.GetInt("amultiplier");
    }
    private void SetAMultiplier(int amul)
    {
        PlayerPrefs.SetInt("amultiplier", amul);
        amultiplier = GetAMultiplier();
    }

    public int GetShieldIndex()
    {
        return shieldIndex = PlayerPrefs.GetInt("shieldIndex");
    }
    private void SetShieldIndex(int index)
    {
        PlayerPrefs.SetInt("shieldIndex", index);
        shieldIndex = GetShieldIndex();
    }
    public int GetBoosterIndex()
    {
        return boosterIndex = PlayerPrefs.GetInt("boosterIndex");
    }
    private void SetBoosterIndex(int index)
    {
        PlayerPrefs.SetInt("boosterIndex", index);
        boosterIndex = GetBoosterIndex();
    }
    public int GetAmmoIndex()
    {
        return ammoIndex = PlayerPrefs.GetInt("ammoIndex");
    }
    private void SetAmmoIndex(int index)
    {
        PlayerPrefs.SetInt("ammoIndex", index);
        ammoIndex = GetAmmoIndex();
    }

    private void UpdateFlaresTextColor() //Changes the flares text to be red if it's not affordable
    {
        // Uses >= so that a cost exactly equal to the player's points is also shown in red.
        if (flareCost >= ScoreHandler.instance.specialPoints)
        {
            flare.GetComponentInChildren<Text>().color = new Color(1, 0, 0, 1);
        }
        else
        {
            flare.GetComponentInChildren<Text>().color = new Color(0.42745098f, 0.83137256f, 0.30588236f, 1f);
        }
    }
    private void UpdateShieldTextColor() //Changes the shield text to be red if it's not affordable
    {
        if (shieldCost[shieldIndex] >= ScoreHandler.instance.specialPoints)
        {
            shield.GetComponentInChildren<Text>().color = new Color(1, 0, 0, 1);
        }
        else
        {
            shield.GetComponentInChildren<Text>().color = new Color(0.42745098f, 0.83137256f, 0.30588236f, 1f);
        }
    }
    private void UpdateBoosterTextColor() //Changes the booster text to be red if it's not affordable
    {
        if (boosterCost[boosterIndex] >= ScoreHandler.instance.specialPoints)
        {
            booster.GetComponentInChildren<Text>().color = new Color(1, 0, 0, 1);
        }
        else
        {
            booster.GetComponentInChildren<Text>().color = new Color(0.42745098f, 0.83137256f, 0.30588236f, 1f);
        }
    }
    private void UpdateAmmoTextColor() //Changes the ammo text to be red if it's not affordable
    {
        if (ammoCost[ammoIndex] >= ScoreHandler.instance.specialPoints)
        {
            ammo.GetComponentInChildren<Text>().color = new Color(1, 0, 0, 1);
        }
        else
        {
            ammo.GetComponentInChildren<Text>().color = new Color(0.42745098f, 0.83137256f, 0.30588236f, 1f);
        }
    }

    /// <summary>
    /// A purchase needs enough points and a count below the limit. If either fails, the
    /// not-enough-coins popup opens in place of the item list.
    /// </summary>
    public void buyFlares()
    {
        if (flareCost <= ScoreHandler.instance.specialPoints && PlayerManager.instance.flaresCount < flaresMaxLimit)
        {
            // Adds the saved flare multiplier, which defaults to 1, rather than a fixed single
            // flare.
            PlayerManager.instance.flaresCount += GetFMultiplier();
            // The count is saved before the limit check below, and the display reads this saved
            // value.
            PlayerPrefs.SetInt("fcount", PlayerManager.instance.flaresCount);

            // Mission flags are stored as the strings "true" and "false". Only the first purchase
            // flips the flag and persists it.
            if (MissionManager.instance.flaresBought == "false")
            {
                MissionManager.instance.flaresBought = "true";
                MissionManager.instance.SetFlaresPlayerPrefs(MissionManager.instance.flaresBought);
            }

            // Points are taken after the count is updated.
            ScoreHandler.instance.removeSpecialPoints(flareCost);
        }
        else
        {
            popupPanel.SetActive(true);
            shopItemContainer.SetActive(false);
        }
        // Runs on both paths, so the button state is refreshed even when the purchase was refused.
        if (PlayerManager.instance.flaresCount >= flaresMaxLimit)
        {
            PlayerManager.instance.flaresCount = flaresMaxLimit;
            flare.interactable = false;
        }
        else
        {
            flare.interactable = true; //Sets the button to be interactable
        }
        multiplierFlareText.text = PlayerPrefs.GetInt("fcount") + "/" + flaresMaxLimit.ToString(); //Sets the ammount of flares(This is now counted on by the real flares count)
    }

    //Closes the popup panel
    public void ClosePopupPanel()
    {
        popupPanel.SetActive(false);
        shopItemContainer.SetActive(true);
    }


    /// <summary>
    /// The cost of the current step is charged, then the index moves on to the next step. A player
    /// whose level is too low is neither charged nor shown the popup; nothing happens.
    /// </summary>
    public void buyShield()
    {
        if (shieldCost[shieldIndex] <= ScoreHandler.instance.specialPoints)
        {
            if (MissionManager.instance.playerLevel >= shieldUpgradesUnlocksAtLevel[shieldIndex])
            {
                // The bonus time granted is the table value at the step being bought, and "scount"
                // stores that time, not the step number.
                Plane.instance.InvulnerabilityBonusTime = speedBoosterTimerIncreUpgradeIconsImage[shieldIndex];
                PlayerPrefs.SetInt("scount", (int)Plane.instance.InvulnerabilityBonusTime);

                if (MissionManager.instance.shieldBought == "false")
                {
                    MissionManager.instance.shieldBought = "true";
                    MissionManager.instance.SetShieldPlayerPrefs(MissionManager.instance.shieldBought);
                }

                ScoreHandler.instance.removeSpecialPoints(shieldCost[shieldIndex]);
                // A saved index never exceeds 4, so this branch only caps values already out of
                // range.
                if (shieldIndex >= 5)
                {
                    shieldIndex = 4;
                }
                else
                {
                    shieldIndex++;
                }
                Debug.Log("SI " + shieldIndex);
                // Reaching 5 means all five steps are bought. The text falls back to the last
                // table entry, and the whole button is hidden.
                if (shieldIndex >= 5)
                {
                    // Example: buying at index 4 moves the index to 5, so this shows table[4] and
                    // uses no out-of-range entry.
                    multiplierShieldText.text = speedBoosterTimerIncreUpgradeIconsImage[shieldIndex - 1] + LocalizationManager.ShopShieldTimeTextString;
                    shield.interactable = false;
                    shield.gameObject.SetActive(false);
                    coinImageShield.gameObject.SetActive(false);

                    unlockShieldText.text = string.Empty;
                }
                else
                {
                    multiplierShieldText.text = speedBoosterTimerIncreUpgradeIconsImage[shieldIndex] + LocalizationManager.ShopShieldTimeTextString;
                    unlockShieldText.text = shieldCost[shieldIndex].ToString();
                }

                // Index 5 is stored as 4, which keeps later lookups of cost and unlock level
                // inside the five-entry lists.
                if (shieldIndex == 5)
                {
                    shieldIndex = 4;
                    SetShieldIndex(shieldIndex);
                }
                else
                {
                    SetShieldIndex(shieldIndex);
                }
                SetupShieldUpgradeImages(); //Fills in shield dots and sets image on button
                // Runs after the index is saved and capped, so it checks the unlock level of the
                // next step.
                LockNextShieldUpgrade(); //Locks the shield upgrade button if player level is not high enough

            }
        }
        else
        {
            popupPanel.SetActive(true);
            shopItemContainer.SetActive(false);
        }
    }

    /// <summary>
    /// Only ever locks the button; unlocking again happens in SetPowerUpItems.
    /// </summary>
    private void LockNextShieldUpgrade()
    {
        if (MissionManager.instance.playerLevel < shieldUpgradesUnlocksAtLevel[shieldIndex])
        {
            shield.interactable = false;
            coinImageShield.gameObject.SetActive(false);
            unlockShieldText.text = LocalizationManager.ShopTopGreyUnlockTextString + shieldUpgradesUnlocksAtLevel[shieldIndex].ToString();
        }
    }

    //Sets the blue colored dots for the shield item
    private void SetupShieldUpgradeImages()
    {
        // The dot count is found by matching the current bonus time against the timer table, and
        // the first match wins. Entries 0 to 4 must all differ, or a later level shows too few
        // dots. A time not in the table changes no dots.
        if (Plane.instance.InvulnerabilityBonusTime == speedBoosterTimerIncreUpgradeIconsImage[0]) //Shield at level 1
        {
            // Dots are only ever set to the filled sprite here, never reset to gray, so lower dots
            // set earlier stay filled.
            shieldUpgradeDots[0].sprite = blueDotImage;
        }
        else if (Plane.instance.InvulnerabilityBonusTime == speedBoosterTimerIncreUpgradeIconsImage[1]) //Shield at level 2
        {
            shieldUpgradeDots[0].sprite = blueDotImage;
            shieldUpgradeDots[1].sprite = blueDotImage;
        }
        else if (Plane.instance.InvulnerabilityBonusTime == speedBoosterTimerIncreUpgradeIconsImage[2]) //Shield at level 3
        {
            shieldUpgradeDots[0].sprite = blueDotImage;
            shieldUpgradeDots[1].sprite = blueDotImage;
            shieldUpgradeDots[2].sprite = blueDotImage;
        }
        else if (Plane.instance.InvulnerabilityBonusTime == speedBoosterTimerIncreUpgradeIconsImage[3]) //Shield at level 4
        {
            shieldUpgradeDots[0].sprite = blueDotImage;
            shieldUpgradeDots[1].sprite = blueDotImage;
            shieldUpgradeDots[2].sprite = blueDotImage;
            shieldUpgradeDots[3].sprite = blueDotImage;
        }
        else if (Plane.instance.InvulnerabilityBonusTime == speedBoosterTimerIncreUpgradeIconsImage[4]) //Shield at level 5
        {
            shieldUpgradeDots[0].sprite = blueDotImage;
            shieldUpgradeDots[1].sprite = blueDotImage;
            shieldUpgradeDots[2].sprite = blueDotImage;
            shieldUpgradeDots[3].sprite = blueDotImage;
            shieldUpgradeDots[4].sprite = blueDotImage;
            // Marks the item as fully upgraded so SetPowerUpItems keeps its button disabled on
            // later refreshes.
            shieldCompletelyUpgraded = true;
        }
    }

    /// <summary>
    /// Same flow as buyShield, applied to the speed boost timer and the booster lists.
    /// </summary>
    public void buyBooster()
    {
        if (boosterCost[boosterIndex] <= ScoreHandler.instance.specialPoints)
        {
            if (MissionManager.instance.playerLevel >= boosterUpgradeUnlocksAtLevel[boosterIndex])
            {
                // The shield, booster and ammo items all read the same timer table, so one step
                // grants the same time to each.
                Plane.instance.SpeedIncreaseTimer = speedBoosterTimerIncreUpgradeIconsImage[boosterIndex];
                // "bcount" stores the granted time, not the step number.
                PlayerPrefs.SetInt("bcount", (int)Plane.instance.SpeedIncreaseTimer);
                if (MissionManager.instance.boosterBought == "false")
                {
                    MissionManager.instance.boosterBought = "true";
                    MissionManager.instance.SetBoosterPlayerPrefs(MissionManager.instance.boosterBought);
                }

                ScoreHandler.instance.removeSpecialPoints(boosterCost[boosterIndex]);
                if (boosterIndex >= 5)
                {
                    boosterIndex = 4;
                }
                else
                {
                    boosterIndex++;
                }
                Debug.Log("SI " + boosterIndex);
                if (boosterIndex >= 5)
                {
                    multiplierBoosterText.text = speedBoosterTimerIncreUpgradeIconsImage[boosterIndex - 1] + LocalizationManager.ShopBoostTimeTextString;
                    booster.interactable = false;
                    booster.gameObject.SetActive(false);
                    coinImageBooster.gameObject.SetActive(false);

                    unlockBoosterText.text = string.Empty;
                }
                else
                {
                    multiplierBoosterText.text = speedBoosterTimerIncreUpgradeIconsImage[boosterIndex] + LocalizationManager.ShopBoostTimeTextString;
                    unlockBoosterText.text = boosterCost[boosterIndex].ToString();
                }
                           
                // Stored back as 4 so that cost and unlock-level lookups stay within range.
                if (boosterIndex == 5)
                {
                    boosterIndex = 4;
                    SetBoosterIndex(boosterIndex);
                }
                else
                {
                    SetBoosterIndex(boosterIndex);
                }
                SetupBoosterUpgradeImages(); //Fills in booster dots and sets image on button
                LockNextBoosterUpgrade(); //Locks the booster upgrade button if player level is not high enough
            }
        }
        else
        {
            popupPanel.SetActive(true);
            shopItemContainer.SetActive(false);
        }
    }

    private void LockNextBoosterUpgrade()
    {
        if (MissionManager.instance.playerLevel < boosterUpgradeUnlocksAtLevel[boosterIndex])
        {
            booster.interactable = false;
            coinImageBooster.gameObject.SetActive(false);
            unlockBoosterText.text = LocalizationManager.ShopTopGreyUnlockTextString + boosterUpgradeUnlocksAtLevel[boosterIndex].ToString();
        }
    }

    //Sets the red colored dots for the booster item
    private void SetupBoosterUpgradeImages()
    {
        // The booster level is found by its value in the shared table, so equal entries would be
        // read as the lower level.
        if (Plane.instance.SpeedIncreaseTimer == speedBoosterTimerIncreUpgradeIconsImage[0]) //Booster at level 1
        {
            boosterUpgradeDots[0].sprite = redDotImage;
        }
        else if (Plane.instance.SpeedIncreaseTimer == speedBoosterTimerIncreUpgradeIconsImage[1]) //Booster at level 2
        {
            boosterUpgradeDots[0].sprite = redDotImage;
            boosterUpgradeDots[1].sprite = redDotImage;
        }
        else if (Plane.instance.SpeedIncreaseTimer == speedBoosterTimerIncreUpgradeIconsImage[2]) //Booster at level 3
        {
            boosterUpgradeDots[0].sprite = redDotImage;
            boosterUpgradeDots[1].sprite = redDotImage;
            boosterUpgradeDots[2].sprite = redDotImage;
        }
        else if (Plane.instance.SpeedIncreaseTimer == speedBoosterTimerIncreUpgradeIconsImage[3]) //Booster at level 4
        {
            boosterUpgradeDots[0].sprite = redDotImage;
            boosterUpgradeDots[1].sprite = redDotImage;
            boosterUpgradeDots[2].sprite = redDotImage;
            boosterUpgradeDots[3].sprite = redDotImage;
        }
        else if (Plane.instance.SpeedIncreaseTimer == speedBoosterTimerIncreUpgradeIconsImage[4]) //Booster at level 5
        {
            boosterUpgradeDots[0].sprite = redDotImage;
            boosterUpgradeDots[1].sprite = redDotImage;
            boosterUpgradeDots[2].sprite = redDotImage;
            boosterUpgradeDots[3].sprite = redDotImage;
            boosterUpgradeDots[4].sprite = redDotImage;
            boosterCompletelyUpgraded = true;
        }
    }

    /// <summary>
    /// Same flow as buyShield, applied to the fire duration timer and the ammo lists.
    /// </summary>
    public void buyAmmo()
    {
        if (ammoCost[ammoIndex] <= ScoreHandler.instance.specialPoints)
        {
            if (MissionManager.instance.playerLevel >= ammoUpgradeUnlocksAtLevel[ammoIndex])
            {
                // "acount" below stores this granted duration, not the step number.
                Plane.instance.FireDurationTimer = speedBoosterTimerIncreUpgradeIconsImage[ammoIndex];
                PlayerPrefs.SetInt("acount", (int)Plane.instance.FireDurationTimer);

                if (MissionManager.instance.ammoBought == "false")
                {
                    MissionManager.instance.ammoBought = "true";
                    MissionManager.instance.SetAmmoPlayerPrefs(MissionManager.instance.ammoBought);
                }

                ScoreHandler.instance.removeSpecialPoints(ammoCost[ammoIndex]);
                if (ammoIndex >= 5)
                {
                    ammoIndex = 4;
                }
                else
                {
                    ammoIndex++;
                }
                Debug.Log("SI " + ammoIndex);
                if (ammoIndex >= 5)
                {
                    multiplierAmmoText.text = speedBoosterTimerIncreUpgradeIconsImage[ammoIndex - 1] + LocalizationManager.ShopBoostTimeTextString;
                    ammo.interactable = false;
                    ammo.gameObject.SetActive(false);
                    coinImageAmmo.gameObject.SetActive(false);

                    unlockAmmoText.text = string.Empty;
                }
                else
                {
                    multiplierAmmoText.text = speedBoosterTimerIncreUpgradeIconsImage[ammoIndex] + LocalizationManager.ShopBoostTimeTextString;
                    unlockAmmoText.text = ammoCost[ammoIndex].ToString();
                }

                // Stored back as 4 so that cost and unlock-level lookups stay within range.
                if (ammoIndex == 5)
                {
                    ammoIndex = 4;
                    SetAmmoIndex(ammoIndex);
                }
                else
                {
                    SetAmmoIndex(ammoIndex);
                }
                SetupAmmoUpgradeImages(); //Fills in ammo dots and sets image on button
                LockNextAmmoUpgrade(); //Locks the ammo upgrade button if player level is not high enough
            }
        }
        else
        {
            popupPanel.SetActive(true);
            shopItemContainer.SetActive(false);
        }
    }

    private void LockNextAmmoUpgrade()
    {
        if (MissionManager.instance.playerLevel < ammoUpgradeUnlocksAtLevel[ammoIndex])
        {
            ammo.interactable = false;
            coinImageAmmo.gameObject.SetActive(false);
            unlockAmmoText.text = LocalizationManager.ShopTopGreyUnlockTextString + ammoUpgradeUnlocksAtLevel[ammoIndex].ToString();
        }
    }

    //Sets the red colored dots for the ammo item
    private void SetupAmmoUpgradeImages()
    {
        // The ammo level is found by its value in the shared table, with the first match winning.
        if (Plane.instance.FireDurationTimer == speedBoosterTimerIncreUpgradeIconsImage[0]) //Ammo at level 1
        {
            ammoUpgradeDots[0].sprite = redDotImage;
        }
        else if (Plane.instance.FireDurationTimer == speedBoosterTimerIncreUpgradeIconsImage[1]) //Ammo at level 2
        {
            ammoUpgradeDots[0].sprite = redDotImage;
            ammoUpgradeDots[1].sprite = redDotImage;
        }
        else if (Plane.instance.FireDurationTimer == speedBoosterTimerIncreUpgradeIconsImage[2]) //Ammo at level 3
        {
            ammoUpgradeDots[0].sprite = redDotImage;
            ammoUpgradeDots[1].sprite = redDotImage;
            ammoUpgradeDots[2].sprite = redDotImage;
        }
        else if (Plane.instance.FireDurationTimer == speedBoosterTimerIncreUpgradeIconsImage[3]) //Ammo at level 4
        {
            ammoUpgradeDots[0].sprite = redDotImage;
            ammoUpgradeDots[1].sprite = redDotImage;
            ammoUpgradeDots[2].sprite = redDotImage;
            ammoUpgradeDots[3].sprite = redDotImage;
        }
        else if (Plane.instance.FireDurationTimer == speedBoosterTimerIncreUpgradeIconsImage[4]) //Ammo at level 5
        {
            ammoUpgradeDots[0].sprite = redDotImage;
            ammoUpgradeDots[1].sprite = redDotImage;
            ammoUpgradeDots[2].sprite = redDotImage;
            ammoUpgradeDots[3].sprite = redDotImage;
            ammoUpgradeDots[4].sprite = redDotImage;
            ammoCompletelyUpgraded = true;
        }
    }
}
