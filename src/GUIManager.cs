using UnityEngine;

/// <summary>
/// Switches between the game's screens. Each Show method shows one screen and hides the others;
/// the pause, tutorial and one-more-chance screens open over the screen beneath them.
/// </summary>
public class GUIManager : MonoBehaviour {

	public static GUIManager instance;

	public MainMenuGUI mainMenuGUI;
	public PreGameGUI preGameGUI;
	public PreGameGUI preGameGUIO;
	public MultiPregame multiPregame;
	public InGameGUI inGameGUI;
	public InGameGUI inGameGUIC;
	public PauseGUI pauseGUI;
	public TutorialGUI tutorialGUI;
	public OneMoreChanceGUI oneMoreChanceGUI;
	public CoinsGUI coinshopGUI;
	public ShopGUI shopGUI;
	public GameOverGUI gameOverGUI;
	public MultiGameOver multiGameOver;

	/// <summary>
	/// The shops start hidden, so they never woke; their instances are handed on here for the
	/// offers and the store that reach them from the main menu.
	/// </summary>
	void Awake() {
		instance = this;
		ShopGUI.instance = shopGUI;
		CoinsGUI.instance = coinshopGUI;
	}

	/// <summary>
	/// Hides every screen except the one to show and the one kept beneath it, then shows it.
	/// Hiding comes first, so a hidden screen's OnDisable cannot undo what the shown one sets up.
	/// </summary>
	void ShowOnly(MonoBehaviour screen, MonoBehaviour keep = null) {
		MonoBehaviour[] screens = {mainMenuGUI, preGameGUI, preGameGUIO, multiPregame, inGameGUI, inGameGUIC,
			pauseGUI, tutorialGUI, oneMoreChanceGUI, coinshopGUI, shopGUI, gameOverGUI, multiGameOver};
		foreach (MonoBehaviour s in screens) {
			if (s != screen && s != keep) {
				s.gameObject.SetActive(false);
			}
		}
		screen.gameObject.SetActive(true);
	}

	public void ShowMainMenuGUI() {
		ShowOnly(mainMenuGUI);
		GameManager.instance.gameState = GameManager.GameState.menu;
	}

	/// <summary>
	/// Multiplayer has its own pre-game screen, which puts the state to menu itself. Career uses
	/// the objectives screen, survival and time attack the other one; GameOverGUI reaches the shown
	/// one through PreGameGUI.instance.
	/// </summary>
	public void ShowPreGameGUI() {
		if (ModeSelector.instance.gameMode == GameMode.multiplayer) {
			ShowOnly(multiPregame);
			return;
		}
		PreGameGUI screen = ModeSelector.instance.gameMode == GameMode.career ? preGameGUI : preGameGUIO;
		ShowOnly(screen);
		PreGameGUI.instance = screen;
		GameManager.instance.gameState = GameManager.GameState.pregame;
	}

	/// <summary>
	/// Career plays on its own HUD (objectives, level-up prompt). InGameGUI.instance is pointed at
	/// the shown HUD, as Awake runs only on a HUD's first showing.
	/// </summary>
	public void ShowInGameGUI() {
		InGameGUI screen = ModeSelector.instance.gameMode == GameMode.career ? inGameGUIC : inGameGUI;
		ShowOnly(screen);
		InGameGUI.instance = screen;
	}

	public void ShowPauseGUI() {
		pauseGUI.gameObject.SetActive(true);
	}

	public void ShowTutorialGUI() {
		tutorialGUI.gameObject.SetActive(true);
	}

	/// <summary>
	/// Opens over the round's HUD, which stays as it is (its pause buttons are hidden by the screen).
	/// </summary>
	public void ShowOneMoreChanceGUI() {
		ShowOnly(oneMoreChanceGUI, InGameGUI.instance);
	}

	/// <summary>
	/// The menu plane is hidden while the coin shop is open from the main menu or the multiplayer
	/// screen; the coin shop's home button shows it again for those two.
	/// </summary>
	public void ShowCoinsShopGUI() {
		ShowOnly(coinshopGUI);
		if (MissionManager.instance.previousMenu == "main" || MissionManager.instance.previousMenu == "multi") {
			Plane.instance.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The state is left as the caller had it (menu, pregame or gameover): the back key closes the
	/// shop in any of them.
	/// </summary>
	public void ShowShopGUI() {
		ShowOnly(shopGUI);
	}

	public void ShowGameOverGUI() {
		ShowOnly(gameOverGUI);
	}

	public void ShowMultiGameOverGUI() {
		ShowOnly(multiGameOver);
	}

	public void ShowPostGameGUI() {
		if (ModeSelector.instance.gameMode == GameMode.multiplayer) {
			ShowMultiGameOverGUI();
		} else {
			ShowGameOverGUI();
		}
	}
}
