using UnityEngine;

/// <summary>
/// Holds the chosen game mode (set from the main menu's mode scroll) and whether the player's
/// level has unlocked it.
/// </summary>
public class ModeSelector : MonoBehaviour
{
    public static ModeSelector instance;

    public GameMode gameMode;
    // Career levels that unlock survival and time attack (the locked-mode popups name them).
    public int unlockSLev = 4;
    public int unloakTAlev = 7;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Read from the current level, so a level gained in a round unlocks the mode still on the scroll.
    /// </summary>
    public bool canPlay
    {
        get
        {
            int level = MissionManager.instance.playerLevel;
            if (gameMode == GameMode.survival)
            {
                return level >= unlockSLev;
            }
            if (gameMode == GameMode.timeattack)
            {
                return level >= unloakTAlev;
            }
            return true;
        }
    }

    /// <summary>
    /// The mode scroll's pages run in GameMode order: career, multiplayer, survival, time attack.
    /// </summary>
    public void SelectMode(int page)
    {
        gameMode = (GameMode)page;
    }
}
