/*
 * Runs the continue-after-death screen, with a separate popup for the first, second and third
 * death. The player can continue by spending coins or by watching a reward video. Either way, play
 * restarts through GameManager.StartGame, this object deactivates and all three countdowns reset.
 * The video path first swaps the offer controls for a single continue button
 * (WatchVideoCompleted), and ContinuePlaying later restores them. Enabling the object hides the
 * pause buttons and disabling it shows them again, so every way of closing brings them back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class OneMoreChanceGUI : MonoBehaviour
{
	public static OneMoreChanceGUI instance;

	/// <summary>
	/// One popup per death; the three Show methods leave exactly one of them active.
	/// </summary>
	public GameObject FDPopup;
	public GameObject SDPopup;
	public GameObject TDPopup;

	public GoogleMobileAdsDemoScript gads;
	public GameObject pauseBtn;
	public GameObject pauseBtn2;
	public GameObject wvImage;
	public GameObject wvButton;
	public GameObject coinsImage;
	public GameObject coinsButton;
	public GameObject continueButton;
	public GameObject noThankyouButton;
	public Image coinImage;
	public Image timerImage;


	private int cLevel;
	public GameObject noCoinsPopup;

	public Text currentLevel;
	public Text scoreText;
	public Text specialPointsText;
	public Image levelbg;

	public Text coinsCostText;
	public Text extaLifeText;
	public Text continuePlayingText;
	public Text orText;
	public Text noVideosText;

	/// <summary>
	/// One countdown per popup; all three are reset whenever play resumes, whichever popup was
	/// showing.
	/// </summary>
	public CountDown countd;
	public CountDown countd2;
	public CountDown countd3;

	void Awake()
	{
		instance = this;
		// The level is cached here and in Start; GetPlayerLevel refreshes it when a popup opens,
		// and Update only reads the cached value.
		cLevel = MissionManager.instance.GetPlayerLevel();
	}
	void OnEnable()
	{
		// The timer, score and level displays are shown only in career mode.
		if(ModeSelector.instance.gameMode != GameMode.career)
		{
			timerImage.enabled = false;
			scoreText.enabled = false;
			levelbg.enabled = false;
			currentLevel.enabled = false;
		}
		else
		{
			timerImage.enabled = true;
			scoreText.enabled = true;
			levelbg.enabled = true;
			currentLevel.enabled = true;
		}
		pauseBtn.SetActive(false);
		pauseBtn2.SetActive(false);
	}
	void OnDisable()
	{
		pauseBtn.SetActive(true);
		pauseBtn2.SetActive(true);
	}

	void Start()
	{
		cLevel = MissionManager.instance.GetPlayerLevel();
	}

	void SetupIPhoneX()
	{
		if ((Screen.width == 1125) && (Screen.height == 2436))
		{
			var scoreTextPos = scoreText.rectTransform.anchoredPosition;
			scoreTextPos.y = -31;
			scoreText.rectTransform.anchoredPosition = scoreTextPos;

			var specialPointsPos = specialPointsText.rectTransform.anchoredPosition;
			specialPointsPos.y = -53;
			specialPointsText.rectTransform.anchoredPosition = specialPointsPos;

			var levelBgPos = levelbg.rectTransform.anchoredPosition;
			levelBgPos.y = -64;
			levelbg.rectTransform.anchoredPosition = levelBgPos;

			var coinImagePos = coinImage.rectTransform.anchoredPosition;
			coinImagePos.y = -40;
			coinImage.rectTransform.anchoredPosition = coinImagePos;	

			var timerImagePos = timerImage.rectTransform.anchoredPosition;
			timerImagePos.y = -26;
			timerImage.rectTransform.anchoredPosition = timerImagePos;
		}
	}

	void Update()
	{
		// scoreText shows elapsed time from Timer, formatted as minutes and seconds, not points.
		scoreText.text = Timer.FloatToTime(Timer.instance.timer, "#00:00");
		specialPointsText.text = ScoreHandler.instance.specialPoints.ToString();
		if(MissionManager.instance.freePlay== "false")
		{
			currentLevel.text = LocalizationManager.MainMenuLevelTextString+ cLevel.ToString();
			levelbg.gameObject.SetActive(true);
		}
		else
		{
			currentLevel.text = string.Empty;
			levelbg.gameObject.SetActive(false);
		}
	}

	public void GetPlayerLevel()
	{
		cLevel = MissionManager.instance.GetPlayerLevel();
		currentLevel.text = LocalizationManager.MainMenuLevelTextString+ cLevel.ToString();
	}

	void Activate()
	{
		gameObject.SetActive(true);
	}
	void Deactivate()
	{
		gameObject.SetActive(false);
	}
	/// <summary>
	/// cost comes from the button. Coins are spent only if cost does not exceed the balance; with
	/// 50 coins, a cost of 50 is accepted and leaves 0, while 51 opens the no-coins popup.
	/// </summary>
	public void OnOneMoreChanceButtonClick(int cost)
	{
		SoundsManager.instance.PlayMenuButtonSound();
		if(cost>ScoreHandler.instance.specialPoints)
			noCoinsPopup.SetActive(true);
		else
		{
			ScoreHandler.instance.removeSpecialPoints(cost);

			if(!GameManager.instance.oneMoreChanceUsed)
			{
				GameManager.instance.gameState = GameManager.GameState.game;
				GameManager.instance.StartGame(false, false);
				// Deactivating triggers OnDisable, which shows the pause buttons again.
				Deactivate();
				countd.ResetTimer();
				countd2.ResetTimer();
				countd3.ResetTimer();
			}
			else
			{
				
			}
		}

	}
	public void OnOneMoreChanceVideoButtonClick()
	{
		SoundsManager.instance.PlayMenuButtonSound();
		// Marks the countdowns so the showing one does not treat the time spent watching the ad as expiry.
		countd.pressedWatchingVideo = countd2.pressedWatchingVideo = countd3.pressedWatchingVideo = true;
		gads.ShowRewardVideo();
	}
	/// <summary>
	/// Called after a reward video finishes. It hides the watch-video, coin and no-thanks options
	/// and shows only the continue button, so play resumes only when the player presses it.
	/// ContinuePlaying reverses each of these toggles.
	/// </summary>
	public void WatchVideoCompleted()
	{
		wvButton.SetActive(false);		
		wvImage.SetActive(false);		
		coinsImage.SetActive(false);		
		coinsButton.SetActive(false);		
		coinsCostText.enabled = false;
		continueButton.SetActive(true);
		extaLifeText.enabled = false;
		continuePlayingText.enabled = true;
		orText.enabled = false;
		noThankyouButton.SetActive(false);
		noVideosText.enabled = false;
		// The popup's own labels (watch video, use coins, cost, no thanks) go with the offer.
		FDPopup.SetActive(false);
		SDPopup.SetActive(false);
		TDPopup.SetActive(false);

	}
	public void ContinuePlaying()
	{
		if(!GameManager.instance.oneMoreChanceUsed)
		{
			GameManager.instance.gameState = GameManager.GameState.game;
			GameManager.instance.StartGame(false, false);
			Deactivate();
			countd.ResetTimer();
			countd2.ResetTimer();
			countd3.ResetTimer();


			// Puts the offer controls back in their pre-video layout for the next death;
			// ShowFirstDeathPanel then adjusts the video controls based on whether an ad is ready.
			wvButton.SetActive(true);
			wvImage.SetActive(true);
			coinsImage.SetActive(true);
			coinsButton.SetActive(true);
			coinsCostText.enabled = true;
			continueButton.SetActive(false);
			extaLifeText.enabled = true;
			continuePlayingText.enabled = false;
			orText.enabled = true;
			noThankyouButton.SetActive(true);
			noVideosText.enabled = true;
		}
		else
		{
			
		}
	}

	public void ClosePopupPanel()
	{
		noCoinsPopup.SetActive(false);
	}
	public void OnCoinsShopButtonClick(string menu)
	{
		MissionManager.instance.previousMenu = menu;
		SoundsManager.instance.PlayMenuButtonSound();
		noCoinsPopup.SetActive(false);
		GUIManager.instance.ShowCoinsShopGUI();

	}

	/// <summary>
	/// Sets oneMoreChanceUsed before GameOver, so the coin and continue paths skip their restart
	/// afterwards.
	/// </summary>
	public void OnGameOverButtonClick()
	{
		SoundsManager.instance.PlayMenuButtonSound();
		Deactivate();
		GameManager.instance.planeDeaths = 0;
		GameManager.instance.oneMoreChanceUsed = true;
		GameManager.instance.GameOver(0);
	}

	public void ShowFirstDeathPanel()
	{
		FDPopup.SetActive(true);
		SDPopup.SetActive(false);
		TDPopup.SetActive(false);

		continuePlayingText.enabled = false;
		continueButton.SetActive(false);

		GetPlayerLevel();

		// Unity Ads readiness chooses between the video offer and the no-videos text. The second
		// and third panels leave these controls as they were last set.
		if(Advertisement.IsReady())
		{
			wvButton.SetActive(true);
			wvImage.SetActive(true);
			orText.enabled = true;
			extaLifeText.enabled = true;
			noVideosText.enabled = false;
		}
		else
		{
			wvButton.SetActive(false);
			wvImage.SetActive(false);
			orText.enabled = false;
			extaLifeText.enabled = false;
			noVideosText.enabled = true;
		}
	}
	public void ShowSecondDeathPanel()
	{
		FDPopup.SetActive(false);
		SDPopup.SetActive(true);
		TDPopup.SetActive(false);
		GetPlayerLevel();
	}
	public void ShowThirdDeathPanel()
	{
		FDPopup.SetActive(false);
		SDPopup.SetActive(false);
		TDPopup.SetActive(true);
		GetPlayerLevel();
	}
}
