/*
 * Keeps one scene-wide instance that mirrors progress saved in PlayerPrefs (player level, a
 * free-play flag and "true"/"false" strings for bought items) and holds the mission counters for
 * the current run. Awake publishes the instance, and Start then optionally wipes the prefs and
 * loads each saved value into its field. The setters write to PlayerPrefs first and then read the
 * value back into the field, so the field and the stored value match. ResetAllMissionGoalsCount
 * zeroes the run counters and updates the PlayerManager and GUIManager singletons.
 */
using UnityEngine;
public class MissionManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts should read it only from their Start onward; if several
    /// instances exist, the last one to wake wins.
    /// </summary>
    public static MissionManager instance;
    public bool deletePP;


      
    public int playerLevel = 1;
    /// <summary>
    /// These flags are the strings "true" or "false" rather than bools, matching the values
    /// PlayerPrefs stores for them.
    /// </summary>
    public string freePlay = "false";

    public string flaresBought = "false";
    public string shieldBought = "false";
    public string boosterBought = "false";
    public string ammoBought = "false";

    /// <summary>
    /// Only this array's Length is read in this class; it sets the level past which free play is
    /// switched on.
    /// </summary>
    public string[] missionsObjectives1Time;
    public string[] missionsObjectives2Power;
    public string[] missionsObjectives3Flares;
    public string[] missionsObjectives4Evades;
    public string[] missionsObjectives5CoinPoints;

    //MissionObjectives
    public int missilesDestroyed;
    public int missilesDestroyByFlares;
    public int missilesDestroyedByCollidingIntoEachOther;
    public int timeSurvived;
    public int powersCollected;
    public int coinPointsCollected;

    public bool flaresUnlocked;
    public bool shieldUnlocked;
    public bool boosterUnlocked;
    public bool ammoUnlocked;

    public string previousMenu = "main";

    public string soundStatus = "on";

    public bool gameCompleted;
    void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        if(deletePP == true)
        {
            PlayerPrefs.DeleteAll();
        }
        // The level check runs first so the PlayerLevel key exists, defaulting to 1, before the
        // free-play check reads it.
        CheckPlayerPrefsForPlayerCurrentLevel();
        CheckPlayerPrefsForFreePlay();
        CheckPlayerPrefsForFlaresBought();
        CheckPlayerPrefsForShieldBought();
        CheckPlayerPrefsForBoosterBought();
    }

    // Update is called once per frame
    void Update()
    {
        // The D and I keys are the developers' own, and work in a development build only.
        if(Debug.isDebugBuild && Input.GetKeyDown(KeyCode.D))
        {
            // Only the stored prefs are cleared; the fields keep their current values until they
            // are loaded again.
            PlayerPrefs.DeleteAll();
        }
        if(Debug.isDebugBuild && Input.GetKeyDown(KeyCode.I))
        {
            PlayerPrefs.SetInt("PlayerLevel", 50);
        }
    }
    public void SetFlaresPlayerPrefs(string s)
    {
        PlayerPrefs.SetString("FlaresBought", s);
        // The value is read back from PlayerPrefs, so the field always holds what was actually
        // saved.
        flaresBought = GetFlaresPlayerPrefs();
    }
    public void SetShieldPlayerPrefs(string s)
    {
        PlayerPrefs.SetString("ShieldBought", s);
        shieldBought = GetShieldPlayerPrefs();
    }
    public void SetBoosterPlayerPrefs(string s)
    {
        PlayerPrefs.SetString("BoosterBought", s);
        boosterBought = GetBoosterPlayerPrefs();
    }
    public void SetAmmoPlayerPrefs(string s)
    {
        PlayerPrefs.SetString("AmmoBought", s);
        ammoBought = GetAmmoPlayerPrefs();
    }
    
    public string GetShieldPlayerPrefs()
    {
        return PlayerPrefs.GetString("ShieldBought");
    }
    public string GetBoosterPlayerPrefs()
    {
        return PlayerPrefs.GetString("BoosterBought");
    }
        public string GetAmmoPlayerPrefs()
    {
        return PlayerPrefs.GetString("AmmoBought");
    }
    public string GetFlaresPlayerPrefs()
    {
        return PlayerPrefs.GetString("FlaresBought");
    }


    public void CheckPlayerPrefsForFreePlay()
    {
        // The assignment inside the condition also refreshes playerLevel. For example, with 10
        // entries, level 11 gives "true" and level 10 gives "false".
        if((playerLevel = PlayerPrefs.GetInt("PlayerLevel")) > missionsObjectives1Time.Length)
        {
            PlayerPrefs.SetString("freePlay", "true");
            freePlay = PlayerPrefs.GetString("freePlay");
        }
        else
        {
            PlayerPrefs.SetString("freePlay", "false");
            freePlay = PlayerPrefs.GetString("freePlay");
        }
    }
    public void CheckPlayerPrefsForPlayerCurrentLevel()
    {
        if(PlayerPrefs.HasKey("PlayerLevel"))
        {
            playerLevel = PlayerPrefs.GetInt("PlayerLevel"); 
        }
        else
        {
            // First run: the level is saved as 1 so that later reads find the key.
            PlayerPrefs.SetInt("PlayerLevel",1);
            playerLevel = PlayerPrefs.GetInt("PlayerLevel");
        }
        Debug.Log("Player is at Level " + playerLevel);
    }
    private void CheckPlayerPrefsForFlaresBought()
    {
        if(PlayerPrefs.HasKey("FlaresBought"))
        {
            flaresBought = PlayerPrefs.GetString("FlaresBought"); 
        }
        else
        {
            PlayerPrefs.SetString("FlaresBought","false");
            flaresBought = PlayerPrefs.GetString("FlaresBought");
        }

        Debug.Log("Flares are set to " + flaresBought);
    }
    private void CheckPlayerPrefsForShieldBought()
    {
        if(PlayerPrefs.HasKey("ShieldBought"))
        {
            shieldBought = PlayerPrefs.GetString("ShieldBought"); 
        }
        else
        {
            PlayerPrefs.SetString("ShieldBought","false");
            shieldBought = PlayerPrefs.GetString("ShieldBought");
        }
        
        Debug.Log("Shield is set to " + shieldBought);
        
    }
    private void CheckPlayerPrefsForBoosterBought()
    {
        if(PlayerPrefs.HasKey("BoosterBought"))
        {
            boosterBought = PlayerPrefs.GetString("BoosterBought"); 
        }
        else
        {
            PlayerPrefs.SetString("BoosterBought","false");
            boosterBought = PlayerPrefs.GetString("BoosterBought");
        }
        
        Debug.Log("Booster is set to " + boosterBought);
        
    }


    public void ResetAllMissionGoalsCount()
    {
        Debug.Log("=== Reseting... ");
        missilesDestroyed = 0;
        missilesDestroyByFlares = 0;
        missilesDestroyedByCollidingIntoEachOther = 0;
        powersCollected = 0;
        timeSurvived = 0;
        coinPointsCollected = 0;
        // The flare count is restored from the saved "fcount" value at the start of each run.
        PlayerManager.instance.flaresCount = PlayerPrefs.GetInt("fcount");
        PlayerManager.instance.FlareButton.interactable = true;
        PlayerManager.instance.FlareButtonNC.interactable = true;
        // The in-game GUI may not exist yet, so its mission flags are reset only when it is
        // present.
        if(GUIManager.instance.inGameGUIC != null)
        {
            GUIManager.instance.inGameGUIC.ResetMissionBools();
        }
    }

    public int GetTimeSurvived()
    {
        return timeSurvived;
    }
    public void IncrementPlayerLevelCount()
    {
        // The new level is saved immediately, so progress survives a restart.
        playerLevel++;
        SetPlayerLevelPrefs();
    }
    private void SetPlayerLevelPrefs()
    {
        PlayerPrefs.SetInt("PlayerLevel",playerLevel);
        playerLevel = PlayerPrefs.GetInt("PlayerLevel");
    }

    public int GetPlayerLevel()
    {
        playerLevel = PlayerPrefs.GetInt("PlayerLevel");
        return playerLevel;
    }
}
