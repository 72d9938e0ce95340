/*
 * Runs the in-game HUD for every game mode. OnEnable resets timers, flare buttons, objective
 * indicators and the widgets for the current mode each time the HUD is shown. Update then advances
 * the clock for that mode every unpaused frame while the game state is in play, refreshes the
 * flare buttons and calls CheckWin. CheckWin compares the MissionManager counters with the current
 * level's objective strings and counts completions in completedObj. When completedObj reaches
 * totalObj in career play, a coroutine pauses the game and shows the level-up or continue panel,
 * and the click handlers either resume play or finish the level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class InGameGUI : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Awake, so it refers to the most recently awakened HUD.
	/// </summary>
	public static InGameGUI instance;
	
	public Text scoreText;
	public Text specialPointsText;
	public Text currentLevel;
	public Text Obj1Text;
	public Image levelbg;
	public Image coinImage;
	public Image timerImage;
	public Button pauseButton;
	public Text plusText;
	public Text scoreText1;
	public Text scoreText2;
	public Text plusTimeText;
	
	
	public GameObject TutorialScreen;
	
	/// <summary>
	/// Countdown for time attack, reloaded from timeAttackTimerLength in OnEnable and decreased in
	/// Update.
	/// </summary>
	[HideInInspector]
	public float timeAttackTimer;
	
	public float timeAttackTimerLength = 60f;
	
	public float multiplayerTimerLength = 60f;
	
	
	public float bonusTimeFlares = 5f;
	public float bonusTimeCollision = 3f;
	public float bonusTimeBullets = 5f;
	
	
	[HideInInspector]
	public float multiTimer;
	
	
	
	/// <summary>
	/// One-based player level from MissionManager, so every objective array is read at index
	/// cLevel-1.
	/// </summary>
	private int cLevel;
	
	
	
	private string obj1string;
	private string obj2string;
	private string obj3string;
	private string obj4string;
	private string obj5string;
	
	
	private GameObject[] miss;
	
	/// <summary>
	/// Set once per run by CheckWin and cleared only by ResetMissionBools; an objective whose level
	/// string is "0" counts as done at once.
	/// </summary>
	public bool Obj1Completed;
	public bool Obj2Completed;
	public bool Obj3Completed;
	public bool Obj4Completed;
	public bool Obj5Completed;
	
	
	public bool Obj1C {
		get {
			return Obj1Completed;
		}
	}
	
	public bool Obj2C {
		get {
			return Obj2Completed;
		}
	}
	
	public bool Obj3C {
		get {
			return Obj3Completed;
		}
	}
	
	public bool Obj4C {
		get {
			return Obj4Completed;
		}
	}
	
	public bool Obj5C {
		get {
			return Obj5Completed;
		}
	}
	
	/// <summary>
	/// Shared clock shown on the HUD: it counts up in survival and career and mirrors the countdown
	/// in time attack and multiplayer.
	/// </summary>
	public float timer;
	
	private int minutes;
	private int seconds;
	
	public float timeSurvived;
	

	
	
	/// <summary>
	/// totalObj counts the level's objectives whose string is not "0"; completedObj rises by one
	/// per objective met, and the two being equal starts the end-of-level flow.
	/// </summary>
	private int totalObj;
	private int completedObj;
	
	/// <summary>
	/// Pool of positioned indicator images: slot 0 serves one objective, 1-2 serve two, 3-5 serve
	/// three and 6-9 serve four.
	/// </summary>
	public Image[] objPosImgs;
	public Image[] objImages;
	/// <summary>
	/// Index 0 colours a pending indicator and index 1 a completed one.
	/// </summary>
	public Color[] objColor;
	
	public GameObject objIndicatorGo;
	
	
	
	void Awake(){
		
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
		
		// Start runs once, after the first OnEnable, so this clears the objective notice only at
		// first show.
		if(ModeSelector.instance.gameMode == GameMode.career){


			ObjectiveCompleteText.instance.Show(string.Empty);
			Obj1Text.text = " ";

			
		} 
		

		cLevel = MissionManager.instance.GetPlayerLevel();

		MissionManager.instance.flaresBought = MissionManager.instance.GetFlaresPlayerPrefs();


		// On level 1, outside multiplayer, the tutorial is opened and reset before play.
		if(cLevel == 1){

			if(ModeSelector.instance.gameMode != GameMode.multiplayer){

				TutorialScreen.SetActive(true);
				TutorialGUI.instance.ResetTutorial();
				MainMenuGUI.instance.OnTutorialButtonClick(1);

			}
		}

		
	}
	
	
	void SetupIPhoneX(){

		// Repositions the HUD elements only for this one exact screen size; any other size leaves
		// the layout unchanged.
		if(Screen.width == 1125 && Screen.height == 2436){

			if(ModeSelector.instance.gameMode == GameMode.career){
				scoreText.rectTransform.anchoredPosition = new Vector2(scoreText.rectTransform.anchoredPosition.x,-31);

			} else {
				scoreText.rectTransform.anchoredPosition = new Vector2(scoreText.rectTransform.anchoredPosition.x,-85);
			}  
			specialPointsText.rectTransform.anchoredPosition = new Vector2(specialPointsText.rectTransform.anchoredPosition.x,-53);
			levelbg.rectTransform.anchoredPosition = new Vector2(levelbg.rectTransform.anchoredPosition.x,-64);
			Obj1Text.rectTransform.anchoredPosition = new Vector2(Obj1Text.rectTransform.anchoredPosition.x,-85);
			plusText.rectTransform.anchoredPosition = new Vector2(plusText.rectTransform.anchoredPosition.x,-88);
			coinImage.rectTransform.anchoredPosition = new Vector2(coinImage.rectTransform.anchoredPosition.x,-40);
			if(ModeSelector.instance.gameMode == GameMode.career){
				timerImage.rectTransform.anchoredPosition = new Vector2(timerImage.rectTransform.anchoredPosition.x,-26);
			} else {
				timerImage.rectTransform.anchoredPosition = new Vector2(timerImage.rectTransform.anchoredPosition.x,-30);
			} 
			if(ModeSelector.instance.gameMode == GameMode.career){
				pauseButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(pauseButton.GetComponent<RectTransform>().anchoredPosition.x,-40);
			} else {
				pauseButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(pauseButton.GetComponent<RectTransform>().anchoredPosition.x,-25);
			}
		}
	}

	void OnEnable(){


		// Every VIP button is hidden first, so only the planes selected in the save state get
		// theirs back.
		InGameVipButtons.instance.DisableAll();

		if(SaveManager.Instance.state.shieldPlaneSelected){
			InGameVipButtons.instance.ShieldPlaneSelected();
		} 
		if(SaveManager.Instance.state.boosterPlaneSelected){
			InGameVipButtons.instance.BoosterPlaneSelected();
		}

		if(SaveManager.Instance.state.shockwavePlaneSelected){
			InGameVipButtons.instance.ShockwavePlaneSelected();
		}
		



		// A flare plane restores the saved flare count to 10 on every enable and saves it before
		// the flare prefs are set up.
		if(SaveManager.Instance.state.flarePlaneSelected){
			
			PlayerManager.instance.FlareButton.gameObject.SetActive(true);
			PlayerManager.instance.FlareButtonNC.gameObject.SetActive(true);
			
			SaveManager.Instance.state.planeFlareCount = 10;
			SaveManager.Instance.UpdateState();
			
			PlayerManager.instance.SetupFlaresPlayerPrefs();

		} else if(MissionManager.instance.flaresBought == "false"){
				PlayerManager.instance.FlareButton.gameObject.SetActive(false);
				PlayerManager.instance.FlareButtonNC.gameObject.SetActive(false);
		} else if(MissionManager.instance.flaresBought == "true" && PlayerManager.instance.flaresCount > 0){
			PlayerManager.instance.FlareButton.gameObject.SetActive(true);
			PlayerManager.instance.FlareButtonNC.gameObject.SetActive(true);
			PlayerManager.instance.flareCountText.text  = PlayerManager.instance.flaresCount.ToString();  
			PlayerManager.instance.flareCountTextNC.text  = PlayerManager.instance.flaresCount.ToString();  

		}

		

		if(levelUpOrContinueGo != null){
			levelUpOrContinueGo.SetActive(false);
		}

		cLevel = MissionManager.instance.GetPlayerLevel();
		
		if(ModeSelector.instance.gameMode == GameMode.timeattack){
			// Time attack starts the clock at the full length and counts down, while the other
			// modes start it at zero.
			timer = timeAttackTimer = timeAttackTimerLength;
		} else {
			timer = 0;
		}
		
		timeSurvived = 0;
		
		if(ModeSelector.instance.gameMode != GameMode.career){
			Obj1Text.gameObject.SetActive(false);
		} else {
			Obj1Text.gameObject.SetActive(true);
			Obj1Text.text = " ";
		}

		if(plusText != null){
			plusText.text = string.Empty;	
			scoreText1.enabled = false;
			scoreText2.enabled = false;
		}

		if(plusTimeText != null){
			plusTimeText.text = string.Empty;
		}
		
		scoreText1.text = scoreText2.text = LocalizationManager.ScoreString;
		
		StartCoroutine(DestroyBanner());
		
		if(objIndicatorGo != null){
			objIndicatorGo.SetActive(false);
		}
		
		// Builds the indicator row only for career levels outside free play, from the objectives
		// defined for the current level.
		if(MissionManager.instance.freePlay == "false" && ModeSelector.instance.gameMode == GameMode.career){
			totalObj = 0;
			completedObj = 0;
			if(MissionManager.instance.missionsObjectives1Time[cLevel-1] != "0"){
				totalObj++;
			}
			if(MissionManager.instance.missionsObjectives2Power[cLevel-1] != "0"){
				totalObj++;
			}
			if(MissionManager.instance.missionsObjectives3Flares[cLevel-1] != "0"){
				totalObj++;
			}
			if(MissionManager.instance.missionsObjectives4Evades[cLevel-1] != "0"){
				totalObj++;
			}
			
			if(MissionManager.instance.missionsObjectives5CoinPoints[cLevel-1] != "0"){
				totalObj++;
			}
			
			if(objPosImgs.Length > 0){
				for(int i = 0; i < objPosImgs.Length; i++){
					objPosImgs[i].enabled = false;
				}
				
				// For example, two objectives use pool slots 1 and 2; a count of 0 or 5 matches no
				// case and leaves objImages as set in the Inspector.
				switch(totalObj){
					case 1 : objImages[0] = objPosImgs[0]; break;
					case 2 : objImages[0] = objPosImgs[1]; objImages[1] = objPosImgs[2]; break;
					case 3 : objImages[0] = objPosImgs[3]; objImages[1] = objPosImgs[4]; objImages[2] = objPosImgs[5]; break;
					case 4 : objImages[0] = objPosImgs[6]; objImages[1] = objPosImgs[7]; objImages[2] = objPosImgs[8]; objImages[3] = objPosImgs[9]; break;
				}
				
				
				
			}
			
			if(objImages.Length > 0){
				for(int i = 0; i < objImages.Length; i++){
					objImages[i].enabled = false;
				}
				
				// The first totalObj indicators start in the pending colour; CheckObjectives later
				// recolours them from the left as objectives complete.
				for(int i = 0; i < totalObj; i++){
					objImages[i].enabled = true;
					objImages[i].color = objColor[0];
				}
			}
			
			objIndicatorGo.SetActive(true);

			
			gameWin = false;
			continueGame = false;
			objCompletedText.text = LocalizationManager.ObjectivesCompletedString;
			doYouWantToContinueText.text = LocalizationManager.DoYouWantToContinueString;
			continueText.text = LocalizationManager.ContinueString;
			levelUpText.text = LocalizationManager.LevelUpString;
			
		}




		// Multiplayer hides the single-player widgets and runs its own countdown, shown in
		// multiTimerText.
		if(ModeSelector.instance.gameMode == GameMode.multiplayer){

			multiGo.SetActive(true);
			scoreText.gameObject.SetActive(false);
			specialPointsText.gameObject.SetActive(false);
			coinImage.gameObject.SetActive(false);
			timerImage.gameObject.SetActive(false);
			pauseButton.gameObject.SetActive(false);
			timer = multiTimer = multiplayerTimerLength;
			quitWarningText.gameObject.SetActive(false);
		} else {
			if(multiGo != null){
				multiGo.SetActive(false);
			}

			scoreText.gameObject.SetActive(true);	
			specialPointsText.gameObject.SetActive(true);
			coinImage.gameObject.SetActive(true);
			timerImage.gameObject.SetActive(true);
			pauseButton.gameObject.SetActive(true);
		}

	}
	
	public void CheckObjectives(){
		// Completed indicators fill from the left in completion order, not in objective order:
		// after two completions, images 0 and 1 take objColor[1].
		objIndicatorGo.GetComponent<Animator>().SetTrigger("Scale");
		
		for(int i = 0; i < completedObj; i++){
			objImages[i].enabled = true;
			objImages[i].color = objColor[1];
		}
	}
	
	IEnumerator DestroyBanner(){
		
		yield return new WaitForSeconds(2);
		
	}
	
	void OnDisable(){
		// Sets the time scale back to 1 so that leaving the HUD while the level-up panel has
		// paused the game does not keep the game frozen.
		Time.timeScale = 1;
		
		
	}
	
	// Update is called once per frame
	void Update () {

		// While paused, including the pause set by AllObjCompleted, neither clocks nor objectives
		// advance.
		if(Time.timeScale == 0)
			return;
		

		if(GameManager.instance.gameState != GameManager.GameState.game){
			return;
		}
		
	    
		

		
		if(ModeSelector.instance.gameMode == GameMode.survival){
			
			// Survival time advances at deltaTime divided by survivalTimeScale: with a scale of 2,
			// one second of deltaTime adds 0.5.
			timer += Time.deltaTime * (1f / GameManager.instance.survivalTimeScale);

			
			// For example, timer 125.4 gives minutes 2 and seconds (int)5.4 = 5, shown as "02:05".
			minutes = (int)(timer / 60);
			seconds = (int)(timer % 60);
			
			scoreText.text = minutes.ToString("00") + ":" + seconds.ToString("00");
			
			timeSurvived = timer;
			
			ScoreHandler.instance.TimeChange(timeSurvived);
			
			

			
		} else if(ModeSelector.instance.gameMode == GameMode.career){
			timer += Time.deltaTime;

			minutes = (int)(timer / 60);
			seconds = (int)(timer % 60);

			scoreText.text = minutes.ToString("00") + ":" + seconds.ToString("00");

		} else if(ModeSelector.instance.gameMode == GameMode.timeattack){
			
			timeAttackTimer -= Time.deltaTime;
			timer = timeAttackTimer;

			
			timeSurvived = timer;
			
			if(timer < 100){
				// The float is rounded by the format, so 59.6 is shown as "60"; from 100 upward
				// three digits are shown.
				scoreText.text = timer.ToString("00");
			} else {
				scoreText.text = timer.ToString("000");
			}
			
			// When the countdown runs out, the plane explodes.
			if(timer <= 0){
				scoreText.text = "0";
				Plane.instance.Explode();
			}
		} else if(ModeSelector.instance.gameMode == GameMode.multiplayer){
	
			multiTimer -= Time.deltaTime;
			timer = multiTimer;
			
			
			timeSurvived = timer;
			
			if(timer < 100){
				multiTimerText.text = timer.ToString("00");
			} else {
				multiTimerText.text = timer.ToString("000");
			}
			
			if(timer <= 0){
				multiTimerText.text = "00";
				if(Plane.instance != null){
					Plane.instance.Explode();
				}
			}

		}
		
		specialPointsText.text = ScoreHandler.instance.specialPoints.ToString();

		if(MissionManager.instance.freePlay == "false" && ModeSelector.instance.gameMode == GameMode.career){
			currentLevel.text = LocalizationManager.MainMenuLevelTextString + cLevel.ToString();
			levelbg.gameObject.SetActive(true);
		} else {
			currentLevel.text = string.Empty;
			levelbg.gameObject.SetActive(false);
		}

		// The flare state is read from prefs again every frame, so buttons follow purchases and
		// use during play.
		MissionManager.instance.flaresBought = MissionManager.instance.GetFlaresPlayerPrefs();
		
		
		if(SaveManager.Instance.state.flarePlaneSelected){
			// With a flare plane, the buttons are hidden once the count reaches zero.
			if(PlayerManager.instance.flaresCount > 0){
				PlayerManager.instance.FlareButton.gameObject.SetActive(true);
				PlayerManager.instance.FlareButtonNC.gameObject.SetActive(true);

				PlayerManager.instance.flareCountText.text  = PlayerManager.instance.flaresCount.ToString();  
				PlayerManager.instance.flareCountTextNC.text  = PlayerManager.instance.flaresCount.ToString();   

			} else {
				
				PlayerManager.instance.FlareButton.gameObject.SetActive(false);
				PlayerManager.instance.FlareButtonNC.gameObject.SetActive(false);
				
			}
		} else if(MissionManager.instance.flaresBought == "false"){
				PlayerManager.instance.FlareButton.gameObject.SetActive(false);
				PlayerManager.instance.FlareButtonNC.gameObject.SetActive(false);
		} else if(MissionManager.instance.flaresBought == "true" && PlayerManager.instance.flaresCount > 0){
			PlayerManager.instance.FlareButton.gameObject.SetActive(true);
			PlayerManager.instance.FlareButtonNC.gameObject.SetActive(true);
			PlayerManager.instance.flareCountText.text  = PlayerManager.instance.flaresCount.ToString();  
			PlayerManager.instance.flareCountTextNC.text  = PlayerManager.instance.flaresCount.ToString();  

		}	
		
		
		// MissionManager's survival time comes from Timer.instance, truncated to whole seconds;
		// CheckWin compares it with objective 1.
		MissionManager.instance.timeSurvived = (int)Timer.instance.timer;
		CheckWin();
		
		// continueGame keeps the win sound and panel to a single trigger per run, even after
		// Continue resumes play with every objective still met.
		if(MissionManager.instance.freePlay == "false" && ModeSelector.instance.gameMode == GameMode.career && completedObj == totalObj && continueGame == false){
			SoundsManager.instance.PlayGameOverWinSound();
			continueGame = true;
			
			StartCoroutine(AllObjCompleted());	
		}

		// Player bullets are spawned on each unpaused frame while the plane is firing.
		if(Plane.instance != null){
			if(Plane.instance.isFiring){
				PlayerManager.instance.SpawnPlayerBullets();
			}
		}
	}
	
	public void OnClickExitButton(){
		

		// Quitting takes two taps: the first shows the warning for three seconds, and a tap while
		// it is visible drops the connection and returns to the multiplayer pregame screen.
		if(quitWarningText.gameObject.activeInHierarchy){	
			MultiProfile.instance.OnLostConnection();
			if(Plane.instance != null){
				Destroy(Plane.instance.gameObject);
			}
			GameManager.instance.GetComponent<GUIManager>().inGameGUI.gameObject.SetActive(false);	
			GameManager.instance.GetComponent<GUIManager>().multiPregame.gameObject.SetActive(true);	
			
		} else {
			StartCoroutine(ExitWarning());
		}


	}
	
	public Text quitWarningText;
	
	IEnumerator ExitWarning(){

		quitWarningText.text = LocalizationManager.areYouSureString;
		quitWarningText.gameObject.SetActive(true);
		// WaitForSeconds uses scaled time, so this wait does not end while the time scale is 0.
		yield return new WaitForSeconds(3);
		quitWarningText.gameObject.SetActive(false);
	}
	
	

	public bool gameWin;
	public bool continueGame;
	public GameObject levelUpOrContinueGo;
	
	
	[Header("Static Texts")]
	public Text objCompletedText;
	public Text doYouWantToContinueText;
	public Text continueText;
	public Text levelUpText;
	
	
	[Header("Multiplayer")]
	public GameObject multiGo;
	public Text multiTimerText;


	
	IEnumerator AllObjCompleted(){
		
		// The wait starts on the next frame; after two seconds the panel opens and the game is
		// paused until OnClickContinue or OnClickLevelUp sets the time scale back.
		yield return null;
		
		yield return new WaitForSeconds(2);
		levelUpOrContinueGo.SetActive(true);
		Time.timeScale = 0;
		
		
		
	}
	
	/// <summary>
	/// Play resumes at the same level, and continueGame stays true so the panel is not shown again.
	/// </summary>
	public void OnClickContinue(){
		
		Time.timeScale = 1;
		
		levelUpOrContinueGo.SetActive(false);
		
	}
	
	/// <summary>
	/// Marks the run as won and hands the finish of the level to the plane.
	/// </summary>
	public void OnClickLevelUp(){

		SoundsManager.instance.PlayMenuButtonSound();
		Time.timeScale = 1;

		levelUpOrContinueGo.SetActive(false);
		
		gameWin = true;
		
		Plane.instance.ObjectiveCompleted();
	}
	
	public void resetObj1Text(){
		
		Obj1Text.text = " ";
		Obj1Text.enabled = false;
	}
	
	public void GetPlayerLevel(){
		
		cLevel = MissionManager.instance.GetPlayerLevel();
		currentLevel.text = LocalizationManager.MainMenuLevelTextString + cLevel.ToString();
		
	}
	
	/// <summary>
	/// Returns true only when all five flags are set. For each objective whose level string is not
	/// "0", the matching MissionManager counter is compared with int.Parse of that string, which
	/// throws on text that is not a number. The flag guard means each objective adds to
	/// completedObj once. Example: the strings "30","0","0","5","0" give two objectives, which are
	/// met at 30 seconds survived and 5 missiles destroyed.
	/// </summary>
	public bool CheckWin(){
		
		if(ModeSelector.instance.gameMode != GameMode.career){
			return false;
		}
		
		// A level past the end of the objective arrays has no objectives and never wins.
		if(cLevel > MissionManager.instance.missionsObjectives1Time.Length){
			
			return false;
			
		}
		
		if(MissionManager.instance.missionsObjectives1Time[cLevel-1] != "0"){
			if(MissionManager.instance.timeSurvived >= int.Parse(MissionManager.instance.missionsObjectives1Time[cLevel-1]) && Obj1Completed == false){
				Debug.Log("Obj 1 Completed"); 

				if(GameManager.instance.gameState == GameManager.GameState.game && ModeSelector.instance.gameMode == GameMode.career){
					ObjectiveCompleteText.instance.Show(LocalizationManager.InGameObjective1TextString);	
				}
				
				
					Obj1Completed = true;
					completedObj++;
					CheckObjectives();
				
			}
		} else if(MissionManager.instance.missionsObjectives1Time[cLevel-1] == "0"){
			Obj1Completed = true;
		}
		
		if(MissionManager.instance.missionsObjectives2Power[cLevel-1] != "0"){
			if(MissionManager.instance.powersCollected >= int.Parse(MissionManager.instance.missionsObjectives2Power[cLevel-1]) && Obj2Completed == false){
				Debug.Log("Obj 2 Completed");
				
				if(GameManager.instance.gameState == GameManager.GameState.game){
					// A target of exactly one power selects the singular notice text.
					if(MissionManager.instance.missionsObjectives2Power[cLevel-1] != "1"){
						if(ModeSelector.instance.gameMode == GameMode.career){
							ObjectiveCompleteText.instance.Show(LocalizationManager.InGameObjective2Text1String);	
						}
					} else {
						if(ModeSelector.instance.gameMode == GameMode.career){
							ObjectiveCompleteText.instance.Show(LocalizationManager.InGameObjective2Text2String);	
						}
					}
				}
					Obj2Completed = true;
					completedObj++;
					CheckObjectives();
			}
		} else if(MissionManager.instance.missionsObjectives2Power[cLevel-1] == "0"){
			Obj2Completed = true;
		}
		
		if(MissionManager.instance.missionsObjectives3Flares[cLevel-1] != "0"){
			if(MissionManager.instance.missilesDestroyByFlares >= int.Parse(MissionManager.instance.missionsObjectives3Flares[cLevel-1]) && Obj3Completed == false){
				Debug.Log("Obj 3 Completed");
				
				if(GameManager.instance.gameState == GameManager.GameState.game && ModeSelector.instance.gameMode == GameMode.career){
					ObjectiveCompleteText.instance.Show(LocalizationManager.InGameObjective3TextString);	
				}
				Obj3Completed = true;
				completedObj++;
				CheckObjectives();
				
			}
		} else if(MissionManager.instance.missionsObjectives3Flares[cLevel-1] == "0"){
			Obj3Completed = true;
		}
		
		if(MissionManager.instance.missionsObjectives4Evades[cLevel-1] != "0"){
			if(MissionManager.instance.missilesDestroyed >= int.Parse(MissionManager.instance.missionsObjectives4Evades[cLevel-1]) && Obj4Completed == false){
				Debug.Log("Obj 4 Completed");
				
				if(GameManager.instance.gameState == GameManager.GameState.game && ModeSelector.instance.gameMode == GameMode.career){
					ObjectiveCompleteText.instance.Show(LocalizationManager.InGameObjective4TextString);	
				}
				Obj4Completed = true;
				completedObj++;
				CheckObjectives();
				
			}
		} else if(MissionManager.instance.missionsObjectives4Evades[cLevel-1] == "0"){
			Obj4Completed = true;
		}
		
		if(MissionManager.instance.missionsObjectives5CoinPoints[cLevel-1] != "0"){
			if(MissionManager.instance.coinPointsCollected >= int.Parse(MissionManager.instance.missionsObjectives5CoinPoints[cLevel-1]) && Obj5Completed == false){
				Debug.Log("Obj 5 Completed");
				
				if(GameManager.instance.gameState == GameManager.GameState.game && ModeSelector.instance.gameMode == GameMode.career){
					ObjectiveCompleteText.instance.Show(LocalizationManager.InGameObjective5TextString);	
				}
				Obj5Completed = true;
				completedObj++;
				CheckObjectives();
				
			}
		} else if(MissionManager.instance.missionsObjectives5CoinPoints[cLevel-1] == "0"){
			Obj5Completed = true;
		}
		
		if(Obj1Completed && Obj2Completed && Obj3Completed && Obj4Completed && Obj5Completed){
			return true;

			
		}


		return false;

	}
	
	/// <summary>
	/// Clears the completion flags only; completedObj and the indicators are rebuilt in OnEnable.
	/// </summary>
	public void ResetMissionBools(){
		Obj1Completed = false;
		Obj2Completed = false;
		Obj3Completed = false;
		Obj4Completed = false;
		Obj5Completed = false;
		// continueGame is reset too: GameManager checks it before offering one more chance, in every mode.
		continueGame = false;
	}
	
	public void OnTutorialButtonClick(int menuType){
		SoundsManager.instance.PlayMenuButtonSound();
		GUIManager.instance.ShowTutorialGUI();
		TutorialGUI.instance.menuType = menuType;
		
	}
	
	public void OnPauseButtonClick(){
		SoundsManager.instance.PlayMenuButtonSound();
		GUIManager.instance.ShowPauseGUI();
		PauseGUI.instance.SoundImage();
	}
	
	public void EnablePlaneFlaresScript(){
		PlayerManager.instance.DeployFlares();
	}
}
