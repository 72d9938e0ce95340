/*
 * Runs the main menu screen. Start and OnEnable restore saved state: flare buttons, the sound
 * setting and whether the no-ads button shows. After that, Update rewrites the score,
 * games-played, coin and level labels every frame from the singleton managers, using the current
 * game mode. Button handlers play the menu sound, hand control to another manager and usually
 * deactivate this object. Awake must run before the first Update, because it stores the static
 * instance and caches the games-played label prefix. Start is a coroutine, so the localized labels
 * and the notification step run after delays.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuGUI : MonoBehaviour
{
	/// <summary>
	/// Set in Awake to the most recently awakened menu; other scripts reach the menu through it.
	/// </summary>
	public static MainMenuGUI instance;
	/// <summary>
	/// Kept as the string "true" or "false" to match the PlayerPrefs value under "SoundStatus";
	/// Start mutes on any value other than "true".
	/// </summary>
	public static string soundStatus = "true";

	public Text highscoreText; 
	public Text vipDailyBonusText; 
	public Text gamesPlayedText; 
	public Text specialPointsText; 
	public int menuType;
	string originalHighScoreText; 
	/// <summary>
	/// Holds the label text as authored, so Update can append the count to a fixed prefix each
	/// frame instead of to its own previous output.
	/// </summary>
	string originalGamesPlayedText;
	
	public Text currentLevel;
	public Image levelbg;

	private int cLevel;

	public GoogleMobileAdsDemoScript gmads;

	public Text gameVersion;

	public Button buyButton;

	public Image Logo;
	public Image coinImage;
	public Button ShareBtn;
	public Button audioBtn;
	public Sprite soundEnabledImage;
	public Sprite soundDisabledImage;
	public Text dailyBonusVipCoinsText;
	/// <summary>
	/// Index 0 is the resting color and index 1 the highlight used by VipBonusCoinsCo, so the array
	/// needs at least two entries.
	/// </summary>
	public Color[] dailyBonusVipCoinsTextColors;

	public string androidAppStoreUrl = "https://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER"; 
	public string iOSAppStoreUrl = "https://itunes.apple.com/us/app/APP_NAME_PLACEHOLDER/idAPP_ID_PLACEHOLDER?ls=1&mt=8";
	public string version = "v1.0.2";
	[Header("Popup")]
	public GameObject popupPanel;
	public Text popupPanelTitleText;
	public Text popupPanelBodyText;
	public Text okayText;
	[Header("StaticText")]
	public Text careerModeText;
	public Text survivalModeText;
	public Text timeattackModeText;
	public Text multiplayerModeText;
	public Text noAdText;
	[Header("NoAds")]
	public GameObject noAdsGo;

		void Awake()
		{
			instance = this; 
			// Must be read before the first Update replaces the text; a later read would capture a
			// prefix that already has a count appended.
			originalGamesPlayedText = gamesPlayedText.text;
		}

	/// <summary>
	/// Runs as a coroutine so the work after the five-second wait happens once, after the menu
	/// first starts.
	/// </summary>
	IEnumerator Start()
	{
		cLevel = MissionManager.instance.GetPlayerLevel();

		// flaresBought is compared as a string; a value other than "false" or "true" leaves both
		// flare buttons as they were.
		if(MissionManager.instance.flaresBought=="false")
		{
			PlayerManager.instance.FlareButton.gameObject.SetActive (false);
			PlayerManager.instance.FlareButtonNC.gameObject.SetActive (false);
		}
		else if(MissionManager.instance.flaresBought=="true")
		{
			PlayerManager.instance.FlareButton.gameObject.SetActive (true);
			PlayerManager.instance.FlareButtonNC.gameObject.SetActive (true);
			// The count comes from the PlayerPrefs key "fcount", which returns 0 if it was never
			// saved, and is shown in both flare labels.
			PlayerManager.instance.flaresCount = PlayerPrefs.GetInt ("fcount");
			PlayerManager.instance.flareCountText.text = PlayerManager.instance.flaresCount.ToString();
			PlayerManager.instance.flareCountTextNC.text = PlayerManager.instance.flaresCount.ToString();
		}

		// AudioListener.volume is global, so 0 mutes the whole game, not just the menu; the button
		// sprite follows the same state.
		if (PlayerPrefs.HasKey("SoundStatus"))
		{
			soundStatus = PlayerPrefs.GetString("SoundStatus");
			if(soundStatus=="true")
			{
				AudioListener.volume = 1;
				audioBtn.image.sprite = soundEnabledImage;
			}
			else
			{
				AudioListener.volume = 0;
				audioBtn.image.sprite = soundDisabledImage;
			}	
		}
		else
		{
			// On first run, sound defaults to on and is saved at once, so later launches take the
			// HasKey branch.
			PlayerPrefs.SetString("SoundStatus" , "true");
			PlayerPrefs.Save();
			soundStatus = PlayerPrefs.GetString("SoundStatus");
			AudioListener.volume = 1;
			audioBtn.image.sprite = soundEnabledImage;
		}
		Debug.Log ("SoundStatus: " + soundStatus);
		gameVersion.text = version;

		popupPanel.SetActive(false);
		// Not awaited, so the label localization runs alongside the five-second wait below.
		StartCoroutine(LocalizeText());
		yield return new WaitForSeconds(5);
		// Only players without a VIP subscription get the local notification scheduled.
		if(!SaveManager.Instance.state.isVIPSub)
			TrialPlane.instance.SetLocalNotification();	
		dailyBonusVipCoinsText.color = dailyBonusVipCoinsTextColors[0];
	}
	public void ShowVipBonusCoins()
	{
		StartCoroutine(VipBonusCoinsCo());
	}
	/// <summary>
	/// Shows the highlight color for two seconds, then fades back over about one second by
	/// accumulating deltaTime; at 60 fps the timer grows by about 0.0167 per frame, so the fade
	/// takes about 60 frames.
	/// </summary>
	IEnumerator VipBonusCoinsCo()
	{
		dailyBonusVipCoinsText.color = dailyBonusVipCoinsTextColors[1];
		yield return new WaitForSeconds(2f);
		float timer = 0;
		while (timer < 1)
		{
			timer += Time.deltaTime;
			dailyBonusVipCoinsText.color = Color.Lerp(dailyBonusVipCoinsTextColors[1], dailyBonusVipCoinsTextColors[0], timer);
			yield return null;
		}
		dailyBonusVipCoinsText.color = dailyBonusVipCoinsTextColors[0];
	}

	/// <summary>
	/// Runs every time the menu is re-enabled, so an ads purchase made on another screen hides the
	/// button when the player returns.
	/// </summary>
	void OnEnable()
	{
		NoAds();
	}
	public void NoAds()
	{
		// SaveManager may not exist yet when this object is first enabled; returning early leaves
		// noAdsGo as set in the scene.
		if (SaveManager.Instance == null)
			return;

		// The no-ads offer is hidden if ads were disabled (stored as the string "true") or the
		// player has a VIP subscription.
		if (PlayerPrefs.GetString("AdsDisabled") == "true" || SaveManager.Instance.state.isVIPSub)
			noAdsGo.SetActive(false); 
		else
			noAdsGo.SetActive(true);
	}

	IEnumerator LocalizeText()
	{
		// Reads the static localized strings once, 0.1 seconds after Start; values changed after
		// that are not picked up here.
		yield return new WaitForSeconds(0.1f);
		careerModeText.text = LocalizationManager.MainMenuCareerModeString;
		survivalModeText.text = LocalizationManager.MainMenuSurvivalModeString;
		timeattackModeText.text = LocalizationManager.MainMenuTimeAttackModeString;
		multiplayerModeText.text = LocalizationManager.multiplayerTitleString; 
		noAdText.text = LocalizationManager.panelNoAdString;
	}

		void SetupIPhoneX()
		{
			// Applies only at exactly this resolution; every other screen keeps its scene layout.
			// Each block copies anchoredPosition, changes y and writes it back, because Vector2 is
			// a struct and changing a copy alone would have no effect.
			if ((Screen.width == 1125) && (Screen.height == 2436))
			{
				var highscorePos = highscoreText.rectTransform.anchoredPosition;
				highscorePos.y = 51;
				highscoreText.rectTransform.anchoredPosition = highscorePos;

				var logoPos = Logo.rectTransform.anchoredPosition;
				logoPos.y = 152;
				Logo.rectTransform.anchoredPosition = logoPos;

				var coinImagePos = coinImage.rectTransform.anchoredPosition;
				coinImagePos.y = -24;
				coinImage.rectTransform.anchoredPosition = coinImagePos;

				var specialPointsPos = specialPointsText.rectTransform.anchoredPosition;
				specialPointsPos.y = -24;
				specialPointsText.rectTransform.anchoredPosition = specialPointsPos;

				var buyButtonPos = buyButton.GetComponent<RectTransform>().anchoredPosition;
				buyButtonPos.y = -24;
				buyButton.GetComponent<RectTransform>().anchoredPosition = buyButtonPos;

				var levelBgPos = levelbg.rectTransform.anchoredPosition;
				levelBgPos.y = -64;
				levelbg.rectTransform.anchoredPosition = levelBgPos;

				var shareBtnPos = ShareBtn.GetComponent<RectTransform>().anchoredPosition;
				shareBtnPos.y = -26;
				ShareBtn.GetComponent<RectTransform>().anchoredPosition = shareBtnPos;

				var audioBtnPos = audioBtn.GetComponent<RectTransform>().anchoredPosition;
				audioBtnPos.y = -29;
				audioBtn.GetComponent<RectTransform>().anchoredPosition = audioBtnPos;

				var vipDailyBonusPos = vipDailyBonusText.rectTransform.anchoredPosition;
				vipDailyBonusPos.y = 234;
				vipDailyBonusText.rectTransform.anchoredPosition = vipDailyBonusPos;

			}
		}

	/// <summary>
	/// Labels are rebuilt every frame, so changes to mode, score, coins or level show up without
	/// events. Rich-text color tags tint only the value; a mode not listed here leaves the previous
	/// text in place.
	/// </summary>
	void Update()
	{
		if(ModeSelector.instance.gameMode == GameMode.career)
		{
			highscoreText.text = LocalizationManager.MainMenuHighScoreTextString + "<color=#14A3FFFF>" + ScoreHandler.instance.highScore + "</color>";
		}
		else if(ModeSelector.instance.gameMode == GameMode.multiplayer)
		{
			highscoreText.text = LocalizationManager.totalWinsString + ": <color=#FDB102FF>" + SaveManager.Instance.state.multiWins + "</color>";
		}
		else if(ModeSelector.instance.gameMode == GameMode.survival)
		{
			highscoreText.text = LocalizationManager.MainMenuBestTimeTextString + "<color=#FF3E34FF>" + ScoreHandler.instance.bestTime + " SEC.</color>";
		}
		else if(ModeSelector.instance.gameMode == GameMode.timeattack)
		{
			highscoreText.text = LocalizationManager.MainMenuHighScoreTextString + "<color=#75C724FF>" + ScoreHandler.instance.highScoreTA + "</color>";
		}

		gamesPlayedText.text = originalGamesPlayedText + ScoreHandler.instance.numberOfGames;
		specialPointsText.text = ScoreHandler.instance.specialPoints.ToString();

		// When freePlay is "false", the level label is refreshed every frame; any other value
		// clears the label and hides its background.
		if(MissionManager.instance.freePlay== "false")
		{
			cLevel = MissionManager.instance.GetPlayerLevel();
			currentLevel.text = LocalizationManager.MainMenuLevelTextString+ cLevel.ToString();
		}
		else
		{
			currentLevel.text = string.Empty;
			levelbg.gameObject.SetActive(false);
		}
	}

	public void OnShopButtonClick()
	{
		SoundsManager.instance.PlayMenuButtonSound();
		// The menu is hidden before the shop is shown; power-up items are then refreshed for the
		// shop.
		this.gameObject.SetActive(false);
		GUIManager.instance.ShowShopGUI();
		BuyPowerUps.instance.SetPowerUpItems();
	}
	public void ClosePopupPanel()
	{
		popupPanel.SetActive(false);
	}
	/// <summary>
	/// Career mode outside free play starts the pre-missions directly. Survival and time attack
	/// also need ModeSelector.canPlay; otherwise a locked-mode popup opens and the menu stays. Free
	/// play, or any other mode, goes to the pre-game screen.
	/// </summary>
	public void OnPlayButtonClick()
	{
		if(MissionManager.instance.freePlay=="false" && ModeSelector.instance.gameMode == GameMode.career)
		{
			SoundsManager.instance.PlayMenuButtonSound();
			GameManager.instance.StartPreMissions();	
			this.gameObject.SetActive(false);
		}
		else if(MissionManager.instance.freePlay=="false" && ModeSelector.instance.gameMode == GameMode.survival)
		{
			SoundsManager.instance.PlayMenuButtonSound();
			if(ModeSelector.instance.canPlay)
			{
				GameManager.instance.StartPreMissions();	
				this.gameObject.SetActive(false);
			}
			else
			{
				popupPanel.SetActive(true);
				popupPanelTitleText.text = LocalizationManager.ModePopupTitleString;
				popupPanelBodyText.text = LocalizationManager.PopupReachLevel4ToUnlockSurvivalString;
				okayText.text = LocalizationManager.PopupOkString;
			}	
		}
		else if(MissionManager.instance.freePlay=="false" && ModeSelector.instance.gameMode == GameMode.timeattack)
		{
			SoundsManager.instance.PlayMenuButtonSound();
			if(ModeSelector.instance.canPlay)
			{
				GameManager.instance.StartPreMissions();	
				this.gameObject.SetActive(false);
			}
			else
			{
				popupPanel.SetActive(true);
				popupPanelTitleText.text = LocalizationManager.ModePopupTitleString;
				popupPanelBodyText.text = LocalizationManager.PopupReachLevel7ToUnlockTimeAttackString;
				okayText.text = LocalizationManager.PopupOkString;
			}	
		}
		else
		{
			SoundsManager.instance.PlayMenuButtonSound();
			GUIManager.instance.ShowPreGameGUI();
			this.gameObject.SetActive(false);
		}
	}
	public void OnRateButtonClick()
	{
		SoundsManager.instance.PlayMenuButtonSound();
		Application.OpenURL(androidAppStoreUrl);
	}

	public void OnLeaderboardButtonClick()
	{
		SoundsManager.instance.PlayMenuButtonSound();
		Leaderboard.instance.showLeaderboard();
		
	}
	/// <summary>
	/// The parameter hides the menuType field, so only TutorialGUI's field receives the value. It
	/// is assigned after ResetTutorial runs.
	/// </summary>
	public void OnTutorialButtonClick(int menuType)
	{
		SoundsManager.instance.PlayMenuButtonSound();
		GUIManager.instance.ShowTutorialGUI();
		TutorialGUI.instance.ResetTutorial();
		TutorialGUI.instance.menuType = menuType;
	}
	public void OnCoinsShopButtonClick(string menu)
	{
		// Records which screen opened the coin shop; OneMoreChanceGUI makes the same call from its
		// own popup.
		MissionManager.instance.previousMenu = menu;
		SoundsManager.instance.PlayMenuButtonSound();
		this.gameObject.SetActive(false);
		GUIManager.instance.ShowCoinsShopGUI();

	}
	public void OnShareButtonClick(string menu)
	{
		SoundsManager.instance.PlayMenuButtonSound();
		ShareManager.instance.share(menu, 0);

	}

	public void OnSettingsButtonClick()
	{
		Settings.instance.settingsGUI.SetActive(true);
		SoundsManager.instance.PlayMenuButtonSound();
	}
}
