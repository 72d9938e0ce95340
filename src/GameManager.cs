/*
 * Runs the game's state changes between menu, pregame, play, postgame and game over, and keeps the
 * ads preference read from PlayerPrefs. Awake publishes the instance that other scripts call, and
 * Start then loads or seeds the "AdsDisabled" key. Game endings go through delayed coroutines. A
 * loss may first offer a one-more-chance panel, counted by planeDeaths, before it falls through to
 * scoring, leaderboard reporting and the game over screen, while a win goes straight there.
 * StartGame sets the time scale for the mode, resets through ResetGame, and switches the state to
 * game last.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {

	#region Singleton

	/// <summary>
	/// Set in Awake, so it holds whichever GameManager woke last.
	/// </summary>
	public static GameManager instance;

	#endregion

	public enum GameState{menu, pregame, game, postgame, gameover, shop};
	public GameState gameState;

	/// <summary>
	/// Mirrors the string stored under "AdsDisabled" and is compared as text, not parsed.
	/// </summary>
	public static string ads = "false";
	public bool oneMoreChanceUsed;

	public CoinsGUI coinsGUI;
	public GameOverGUI gameOverGUI;
	public MainMenuGUI mainMenuGUI;
	public GoogleMobileAdsDemoScript gads;

	/// <summary>
	/// Counts the continues offered in a run and is reset to 0 whenever the game over screen is
	/// shown.
	/// </summary>
	public int planeDeaths;

	public float survivalTimeScale = 1.5f;

	void Awake() {
		Application.targetFrameRate = 60;
		instance = this;
	}


	// Use this for initialization
	void Start () {
		SetupAdsCheck();
	}

	void SetupAdsCheck ()
	{
		// check ad preferences when starting the app
		if(PlayerPrefs.HasKey("AdsDisabled"))
		{
			ads = PlayerPrefs.GetString("AdsDisabled"); // if it exists, get it
			coinsGUI.DisplayTitleNoAds();
			gameOverGUI.DisplayTitleNoAds();
		}
		else
		{
			// Seeding the key makes it present on later launches, so the branch above runs from
			// then on.
			PlayerPrefs.SetString("AdsDisabled", "false"); // if it doesn't set it to false by default
			PlayerPrefs.Save();
			ads = PlayerPrefs.GetString("AdsDisabled"); // and get it
		}
	}

	/// <summary>
	/// Re-reads the stored preference after it changes and refreshes the three GUIs that show it.
	/// </summary>
	public void UpdateAdsCheck()
	{
		ads = PlayerPrefs.GetString("AdsDisabled");
		gameOverGUI.DisplayTitleNoAds();
		coinsGUI.DisplayTitleNoAds();
		mainMenuGUI.NoAds();
	}
	

	// Update is called once per frame
	void Update () {
		
	}

	public IEnumerator GameOverCoroutine(float delay) {
		yield return new WaitForSeconds(delay);
		SoundsManager.instance.PlayGameOverSound();
        gameState = GameState.gameover;
        if(ModeSelector.instance.gameMode != GameMode.multiplayer)
        {
            // A continue is offered only when fewer than 3 were offered, none was taken this run,
            // the truncated timer is above 15, time-attack time remains and the in-game GUI is not
            // already continuing. Example: with planeDeaths 2, a timer of 20.7 (cast to 20) and
            // career mode, the third-death panel shows and planeDeaths becomes 3, so the next loss
            // goes to the game over panel.
            if (planeDeaths < 3 && !oneMoreChanceUsed && (int)Timer.instance.timer > 15f && 
                (ModeSelector.instance.gameMode != GameMode.timeattack || InGameGUI.instance.timer > 0) && !GUIManager.instance.inGameGUIC.continueGame)
            {
                InGameGUI.instance.GetPlayerLevel();
                GUIManager.instance.ShowOneMoreChanceGUI();
                if (planeDeaths == 0)
                    GUIManager.instance.oneMoreChanceGUI.ShowFirstDeathPanel();
                else if (planeDeaths == 1)
                    GUIManager.instance.oneMoreChanceGUI.ShowSecondDeathPanel();
                else if (planeDeaths == 2)
                    GUIManager.instance.oneMoreChanceGUI.ShowThirdDeathPanel();
                planeDeaths += 1;
            }

            else // game over panel
            {
                planeDeaths = 0;
                // The whole seconds survived are added to the score before it is reported.
                ScoreHandler.instance.increaseScore((int)Timer.instance.timer);
                if(ModeSelector.instance.gameMode == GameMode.career)
                {
                    // Each mode reports a different ScoreHandler value, and any other
                    // single-player mode reports nothing.
                    Leaderboard.instance.reportScore(ScoreHandler.instance.score);
                }
                else if(ModeSelector.instance.gameMode == GameMode.survival) 
                {
                    Leaderboard.instance.reportScore(ScoreHandler.instance.bestTime);
                }
                else if(ModeSelector.instance.gameMode == GameMode.timeattack) 
                {
                    Leaderboard.instance.reportScore(ScoreHandler.instance.highScoreTA);
                }

                GUIManager.instance.ShowGameOverGUI();

                GameOverGUI.instance.GetPlayerLevel();
                GameOverGUI.instance.CheckWin();
                InGameGUI.instance.gameObject.SetActive(false);

                ads = PlayerPrefs.GetString("AdsDisabled"); //check ad preference

                if (ads == "false")
                {
                }

            }
        }
		
        else
        {
            // Multiplayer skips continues and scoring and only shows its own game over GUI.
            GUIManager.instance.ShowMultiGameOverGUI();
        }

		
	}

	/// <summary>
	/// After the delay it sets postgame and hides the in-game GUI before showing the post-game GUI.
	/// </summary>
	public IEnumerator PostGameOverCoroutine(float delay) {
		yield return new WaitForSeconds(delay);
        gameState = GameState.postgame;
        InGameGUI.instance.gameObject.SetActive(false);
        GUIManager.instance.ShowPostGameGUI();
	}

    public void ShowGamePostGUI(float delay) {
        StartCoroutine(PostGameOverCoroutine(delay));
    }

    /// <summary>
    /// Follows the same steps as the game over branch of GameOverCoroutine, but with no continue
    /// offer.
    /// </summary>
    public IEnumerator GameOverWinCoroutine(float delay) {
		yield return new WaitForSeconds(delay);
		gameState = GameState.gameover;
		
		planeDeaths = 0;
		ScoreHandler.instance.increaseScore((int)Timer.instance.timer);

		if(ModeSelector.instance.gameMode == GameMode.career) {
			Leaderboard.instance.reportScore(ScoreHandler.instance.score);
		} else if(ModeSelector.instance.gameMode == GameMode.survival) {
			Leaderboard.instance.reportScore(ScoreHandler.instance.bestTime);
		} else if(ModeSelector.instance.gameMode == GameMode.timeattack) {
			Leaderboard.instance.reportScore(ScoreHandler.instance.highScoreTA);
		}

		GUIManager.instance.ShowGameOverGUI();

		GameOverGUI.instance.GetPlayerLevel();
		GameOverGUI.instance.CheckWin();
		InGameGUI.instance.gameObject.SetActive(false);

		ads = PlayerPrefs.GetString("AdsDisabled"); //check ad preference

		if (ads == "false")
		{
		}
	}

	/// <summary>
	/// These wrappers start the coroutines on this MonoBehaviour, so callers don't need to.
	/// </summary>
	public void GameOver(float delay) {
		StartCoroutine (GameOverCoroutine (delay));
	}

	public void GameOverWin(float delay) {
		StartCoroutine (GameOverWinCoroutine (delay));
	}

	public void StartGame(bool resetScore = true, bool resetOneMoreChance = true) {
		// Survival runs faster by survivalTimeScale (1.5 by default), and every other mode sets
		// normal speed, which also undoes an earlier survival scale.
		if (ModeSelector.instance.gameMode == GameMode.survival)
        {
            Time.timeScale = survivalTimeScale;
        }
		else
        {
            Time.timeScale = 1;
        }
		// The reset runs before coin spawning and the in-game GUI, so a plane exists and old items
		// are cleared first.
		ResetGame(resetScore, resetOneMoreChance);
		SpawnerManager.instance.coinspawner.CallSpawnItem(0);
		ScoreHandler.instance.incrementNumberOfGames();
		GUIManager.instance.ShowInGameGUI();
		InGameGUI.instance.resetObj1Text();
		InGameGUI.instance.GetPlayerLevel();

		// The state changes to game only after all setup is done.
		gameState = GameState.game;
	}

    public void StartPreMissions()
    {
        // Career mode reads the player level into preGameGUI, and every other mode uses
        // preGameGUIO.
        GUIManager.instance.ShowPreGameGUI();
        if(ModeSelector.instance.gameMode == GameMode.career)
            GUIManager.instance.preGameGUI.GetPlayerLevel();
        else 
            GUIManager.instance.preGameGUIO.GetPlayerLevel();
        gameState = GameState.pregame;
    }

	public void ResetGame(bool resetScore = true, bool resetOneMoreChance = true) {
        // A plane is spawned only when none exists, so repeated resets don't add a second one.
        if(Plane.instance == null)
        {
            PlayerManager.instance.SpawnNewPlane();
        }
        ItemDestroyer.instance.ClearAllItems();
		if(resetOneMoreChance) oneMoreChanceUsed = false;
		// Passing false keeps the score and timer across the reset.
		if (resetScore) {
			ScoreHandler.instance.reset();
			Timer.instance.ResetTimer();
		}
	}
}
