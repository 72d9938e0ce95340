/*
 * Turns each Escape press (the Android back button) into one "go back" action for whichever screen
 * or popup is showing, and pauses or tears down play when the app loses focus. Update tests the
 * game state held by the referenced GameManager and which of its GUIManager panels are active. It
 * tests them in a fixed order and hands the press to the first match's own close, home or pause
 * handler. OnApplicationFocus sets Time.timeScale. In a multiplayer match it runs the same
 * teardown as the in-game back press.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackHomeManager : MonoBehaviour
{

	/// <summary>
	/// Holds the inverse of the last focus value passed to OnApplicationFocus, and only that method
	/// reads it.
	/// </summary>
	private bool isGamePaused = false;
	/// <summary>
	/// Supplies both the current game state and, through GetComponent, the GUIManager whose panels
	/// every branch below inspects.
	/// </summary>
	public GameManager gm;
    /// <summary>
    /// Along with the other panel fields below, it must be assigned in the Inspector, because the
    /// Escape and focus checks read activeInHierarchy on it directly.
    /// </summary>
    public GameObject notEnoughCoinsShopPopup;
    public GameObject notEnoughCoinsOMCPopup;
    public GameObject spOfferPanel;
    public GameObject trailOfferPanel;
    public GameObject usJetPanel;
    public GameObject levelUpPanel;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // The branches form one else-if chain, so each press runs at most one action: the first
        // condition that matches wins, and the order is significant.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("Escape was pressed");
            // The tutorial is checked first in the menu state so that a tutorial popup closes
            // before any menu branch further down can react to the press.
            if (gm.gameState == GameManager.GameState.menu && gm.GetComponent<GUIManager>().tutorialGUI.isActiveAndEnabled)   //tutorial popup back
            {
                gm.GetComponent<GUIManager>().tutorialGUI.OnCloseButtonClick();
            }
            else if ((gm.gameState == GameManager.GameState.menu || gm.gameState == GameManager.GameState.pregame || gm.gameState == GameManager.GameState.gameover )&& gm.GetComponent<GUIManager>().shopGUI.isActiveAndEnabled && !gm.GetComponent<GUIManager>().preGameGUI.isActiveAndEnabled
                && !gm.GetComponent<GUIManager>().coinshopGUI.isActiveAndEnabled)
            {	//for shop going back
                Debug.Log("in shop");
                // If the not-enough-coins popup is open, the press only closes that popup and
                // leaves the shop open.
                if (notEnoughCoinsShopPopup.activeInHierarchy == false)
                {
                    gm.GetComponent<GUIManager>().shopGUI.OnBackButtonClick();
                }
                else if (notEnoughCoinsShopPopup.activeInHierarchy == true)
                {
                    BuyPowerUps.instance.ClosePopupPanel();
                }
            }
            else if (gm.GetComponent<GUIManager>().coinshopGUI.isActiveAndEnabled)
            {
                gm.GetComponent<GUIManager>().coinshopGUI.onHomeButtonClick();
            }// for preGameGUI going back  
            else if (gm.gameState == GameManager.GameState.pregame && gm.GetComponent<GUIManager>().preGameGUI.isActiveAndEnabled) 
            {
                gm.GetComponent<GUIManager>().preGameGUI.OnHomeButtonClick();
            }
            else if (gm.gameState == GameManager.GameState.pregame && gm.GetComponent<GUIManager>().preGameGUIO.isActiveAndEnabled)
            {
                gm.GetComponent<GUIManager>().preGameGUIO.OnHomeButtonClick();
            }
            
            else if (gm.gameState == GameManager.GameState.menu && gm.GetComponent<GUIManager>().multiPregame.isActiveAndEnabled)
            {	//for multipregame going back
                // Within the multiplayer pre-game screen, an open connection or coins popup is
                // closed first, then a pending lobby search is cancelled, and only otherwise does
                // it return home.
                if (gm.GetComponent<GUIManager>().multiPregame.connPopup.activeInHierarchy == true || gm.GetComponent<GUIManager>().multiPregame.coinsPopup.activeInHierarchy == true)
                { // multi trial or coins popup active
                    gm.GetComponent<GUIManager>().multiPregame.OnPopupClose();
                }
                else if (gm.GetComponent<GUIManager>().multiPregame.checkPlayerLoadingGo.activeInHierarchy == true)
                { // check for multiplayer lobby go is active
                    gm.GetComponent<GUIManager>().multiPregame.OnClickCancleRequest();
                }
                else
                { 
                    gm.GetComponent<GUIManager>().multiPregame.OnHomeButtonClick();
                }
            }
            
            //for inGameGUI second press to continue //for pause screen back scene
            else if (gm.gameState == GameManager.GameState.game && (gm.GetComponent<GUIManager>().inGameGUI.isActiveAndEnabled || gm.GetComponent<GUIManager>().inGameGUIC.isActiveAndEnabled))
            {
                // In a multiplayer match the back press ends the match: it reports a lost
                // connection, destroys the plane if one exists, swaps the in-game panel for the
                // multiplayer pre-game panel, and returns before any pause logic runs.
                if (ModeSelector.instance.gameMode == GameMode.multiplayer)
                {
                    MultiProfile.instance.OnLostConnection();
                    if (Plane.instance != null)
                        Destroy(Plane.instance.gameObject);
                    gm.GetComponent<GUIManager>().inGameGUI.gameObject.SetActive(false);
                    gm.GetComponent<GUIManager>().multiPregame.gameObject.SetActive(true);
                    return;
                }

                // This is not part of the else chain below, so after continuing from the level-up
                // panel the time-scale checks still run in the same press.
                if (levelUpPanel.activeInHierarchy)
                    gm.GetComponent<GUIManager>().inGameGUIC.OnClickContinue();

                // With time stopped and no tutorial showing, the game is taken to be paused, so
                // the press closes the pause screen; at time scale 1 it opens the pause screen
                // instead.
                if (Time.timeScale == 0 && gm.GetComponent<GUIManager>().tutorialGUI.isActiveAndEnabled == false)
                {
                    gm.GetComponent<GUIManager>().pauseGUI.OnCloseButtonClick();
                }
               else if (Time.timeScale == 1 && gm.GetComponent<GUIManager>().tutorialGUI.isActiveAndEnabled == false)
                {
                    gm.GetComponent<GUIManager>().inGameGUIC.OnPauseButtonClick();
                }
                else if(Time.timeScale != 0 && gm.GetComponent<GUIManager>().tutorialGUI.isActiveAndEnabled == false)
                {
                    gm.GetComponent<GUIManager>().inGameGUI.OnPauseButtonClick();
                }
                else if(Time.timeScale == 0 && gm.GetComponent<GUIManager>().tutorialGUI.isActiveAndEnabled == true)
                {
                    gm.GetComponent<GUIManager>().tutorialGUI.OnCloseButtonClick();
                }
                else if (Time.timeScale == 1 && gm.GetComponent<GUIManager>().tutorialGUI.isActiveAndEnabled == true)
                {
                    gm.GetComponent<GUIManager>().tutorialGUI.OnCloseButtonClick();
                }
            }
            else if (gm.gameState == GameManager.GameState.game && (gm.GetComponent<GUIManager>().inGameGUI.isActiveAndEnabled || gm.GetComponent<GUIManager>().inGameGUIC.isActiveAndEnabled))
            {
                if (levelUpPanel.activeInHierarchy)
                    gm.GetComponent<GUIManager>().inGameGUIC.OnClickContinue();
            }//for gameover screen back scene
            else if (gm.gameState == GameManager.GameState.gameover && gm.GetComponent<GUIManager>().oneMoreChanceGUI.isActiveAndEnabled)
            {
                Debug.Log("in omc");
                // On the one-more-chance screen, the press first dismisses the not-enough-coins
                // popup if it is open, and otherwise moves on to game over.
                if (notEnoughCoinsOMCPopup.activeInHierarchy == false)
                {
                    gm.GetComponent<GUIManager>().oneMoreChanceGUI.OnGameOverButtonClick();
                }
                else if (notEnoughCoinsOMCPopup.activeInHierarchy == true)
                {
                    gm.GetComponent<GUIManager>().oneMoreChanceGUI.ClosePopupPanel();
                }
            }
            else if (gm.gameState == GameManager.GameState.gameover && gm.GetComponent<GUIManager>().gameOverGUI.isActiveAndEnabled)
            {
                gm.GetComponent<GUIManager>().gameOverGUI.OnMainMenuButtonClick();
            }
            else if (gm.gameState == GameManager.GameState.gameover && gm.GetComponent<GUIManager>().multiGameOver.isActiveAndEnabled)
            {
                gm.GetComponent<GUIManager>().multiGameOver.OnClickPlay();
            }
            else if (gm.gameState == GameManager.GameState.menu && gm.GetComponent<GUIManager>().mainMenuGUI.isActiveAndEnabled && Settings.instance.settingsGUI.activeInHierarchy)
            { //for settings going back
                Settings.instance.Home();
            }
            else if (gm.gameState == GameManager.GameState.menu && gm.GetComponent<GUIManager>().mainMenuGUI.isActiveAndEnabled && gm.GetComponent<GUIManager>().mainMenuGUI.popupPanel.activeInHierarchy)
            { //for main menu popup going back
                gm.GetComponent<GUIManager>().mainMenuGUI.ClosePopupPanel();
            }
            else if (gm.gameState == GameManager.GameState.menu && spOfferPanel.activeInHierarchy)
            {
                SpecialOffer.instance.OnClickHome();
            }
            else if (gm.gameState == GameManager.GameState.menu && usJetPanel.activeInHierarchy)
            {
                Subscription.instance.OnClickSubButton();
            }
            else if (gm.gameState == GameManager.GameState.menu && trailOfferPanel.activeInHierarchy)
            {
                TrialPlane.instance.OnClickCancle();
            }//for mainmenu quit
            else if (gm.gameState == GameManager.GameState.menu && gm.GetComponent<GUIManager>().mainMenuGUI.isActiveAndEnabled)
            {
				// Before quitting, the saved sign-in flag is cleared when Google Play Games
				// reports the player as not authenticated.
				if (!GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
				{
					SaveManager.Instance.state.googleSignIn = false;
				}
                Application.Quit();
            }
        }
	}

    /// <summary>
    /// Unity calls this on focus loss and on focus regain.
    /// </summary>
    private void OnApplicationFocus(bool hasFocus)
    {
        // The multiplayer check comes before the focus value is read, so either a focus loss or a
        // focus regain during a multiplayer match ends it.
        if (ModeSelector.instance.gameMode == GameMode.multiplayer && gm.gameState == GameManager.GameState.game)
        {
            MultiProfile.instance.OnLostConnection();
            if (Plane.instance != null)
                Destroy(Plane.instance.gameObject);
            gm.GetComponent<GUIManager>().inGameGUI.gameObject.SetActive(false);
            gm.GetComponent<GUIManager>().multiPregame.gameObject.SetActive(true);
            return;
        }

        this.isGamePaused = !hasFocus;

        if (isGamePaused)
        {
            // Time is frozen on any focus loss, in any state. The pause screen is opened only
            // during play, and only when neither the tutorial nor the level-up panel is showing.
            Time.timeScale = 0;
            if (gm.gameState == GameManager.GameState.game && (gm.GetComponent<GUIManager>().inGameGUI.isActiveAndEnabled || gm.GetComponent<GUIManager>().inGameGUIC.isActiveAndEnabled))
            {
                if (gm.GetComponent<GUIManager>().tutorialGUI.isActiveAndEnabled == false && !levelUpPanel.activeInHierarchy)
                {
                    gm.GetComponent<GUIManager>().inGameGUI.OnPauseButtonClick();
                }
            }
        }
        else if (!isGamePaused)
        {
            // When focus returns during play, time scale is left at zero, so play stays stopped
            // until something else resets it; in every other state time resumes at 1.
            if (gm.gameState == GameManager.GameState.game) { }
            else
            {
                Time.timeScale = 1;
            }
        }
    }

    void FocusResume()
    {
    }
    void FocusPause()
    {
    }
}
