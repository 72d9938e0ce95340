/*
 * Fills in the pre-game panel shown before a run. For a career level that is not free play, it
 * reads five per-level objective strings from MissionManager and writes each non-zero one into the
 * next free text and tick slot. It then lays out a row of indicator images sized to that count.
 * Other modes show a mode name and info text, or a free-play title, instead. OnEnable, Start and
 * GetPlayerLevel each rebuild the slots, and each zeroes numOfMissions before calling
 * UpdateMissions1 to 5 in that order; the buttons hide the panel and open the shop, the game or
 * the main menu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class PreGameGUI : MonoBehaviour {
	/// <summary>
	/// Set in Awake so other scripts can reach the panel; the last instance to run Awake is the one
	/// kept.
	/// </summary>
	public static PreGameGUI instance;
	public Text MissionTitle;
	public Text Obj1Text;
    /// <summary>
    /// Player level from MissionManager, treated as 1-based: every objective lookup uses cLevel -
    /// 1, so a level below 1 would index before the start of the arrays.
    /// </summary>
    int cLevel;
	/// <summary>
	/// Last composed text for each objective, kept in fields between rebuilds.
	/// </summary>
	string originalObj1Text = ""; 
	string originalObj2Text = ""; 
	string originalObj3Text = "";
	string originalObj4Text = "";
	string originalObj5Text = "";
	string GameModeforFirebase = "Career";

	/// <summary>
	/// Running count of objectives placed during a rebuild. Each UpdateMissions call whose
	/// objective exists adds one and uses the new value to choose its slot, so it must be zero
	/// before UpdateMissions1 runs.
	/// </summary>
	public int numOfMissions;
	public List <string> tips = new List <string> ();
	/// <summary>
	/// Tick images and objective texts are paired by index and slot n of both is filled together,
	/// so each list needs as many entries as the level's objectives, up to five.
	/// </summary>
	public List <Image> ObjTickObjects = new List <Image>();
	public List <Text> missionsText = new List <Text>();
	public Sprite rightTick;
	public Sprite wrongTick;
	public Text tipText;
    public Text tipText2;
    public Text tipHeadingText;
	public Text ModeNameText;
	public Text InfoTextS;

    /// <summary>
    /// Number of non-zero objectives for the level, recomputed in OnEnable to size the indicator
    /// row.
    /// </summary>
    int totalObj = 0;
    int completedObj = 0;
    /// <summary>
    /// objPosImgs holds every indicator position, grouped by objective count: index 0 for one, 1-2
    /// for two, 3-5 for three and 6-9 for four. objImages is refilled from the group that matches
    /// totalObj.
    /// </summary>
    public Image[] objPosImgs;
    public Image[] objImages;
    public Color[] objColor;
    public GameObject objIndicatorGo;

	void Awake () {
		instance = this;

		// Outside career mode the level and title are not read here; OnEnable sets up the other
		// modes.
		if(ModeSelector.instance.gameMode != GameMode.career){
			return;
		}

		cLevel = MissionManager.instance.GetPlayerLevel ();
		MissionTitle.text = LocalizationManager.PreGameObjectivesTextString;
		Debug.Log ("PreGameGUI Awake cLevel" + cLevel);
	}


    void OnEnable(){
		// Hide every slot first, so objectives from an earlier level stay hidden when fewer are
		// placed this time.
		foreach (Image t in ObjTickObjects) {
			t.gameObject.SetActive (false);
		}

		foreach (Text e in missionsText) {
			e.gameObject.SetActive (false);
		}

		// The level is read again on every enable, because the stored value may be out of date
		// when the panel is shown again.
		cLevel = MissionManager.instance.GetPlayerLevel ();
		Debug.Log ("PreGameGUI OnEnable cLevel" + cLevel);

		//Decide wether to show or not to show missions and objectives
		if (MissionManager.instance.freePlay == "false" && ModeSelector.instance.gameMode == GameMode.career) {	
			// Example: with objectives 1 and 3 set to "0", UpdateMissions2 puts its text in slot
			// 0, UpdateMissions4 in slot 1 and UpdateMissions5 in slot 2.
			numOfMissions = 0;
			UpdateMissions1 ();
			UpdateMissions2 ();
			UpdateMissions3 ();
			UpdateMissions4 ();
			UpdateMissions5 ();
			MissionTitle.text = LocalizationManager.PreGameObjectivesTextString;
			GameModeforFirebase = "Career";

     }else{	

			MissionTitle.text = LocalizationManager.PreGameFreePlayString;
			GameModeforFirebase = "Free Play";
        }

        tipHeadingText.text = LocalizationManager.PreGameTipHeadingTextString;
        
        // These mode branches run after the career block and hide all slots again, so survival and
        // time attack show no objectives, only their own name and info text.
        if (ModeSelector.instance.gameMode == GameMode.survival)
        {
            ModeNameText.text = LocalizationManager.MainMenuSurvivalModeString;
            InfoTextS.text = LocalizationManager.PreGameSurvivalModeInfoString;
            GameModeforFirebase = "Survival";

            foreach (Image t in ObjTickObjects)
            {
                t.gameObject.SetActive(false);
            }

            foreach (Text e in missionsText)
            {
                e.gameObject.SetActive(false);
            }

        }else if (ModeSelector.instance.gameMode == GameMode.timeattack)
        {
            ModeNameText.text = LocalizationManager.MainMenuTimeAttackModeString;
            InfoTextS.text = LocalizationManager.PreGameTimeAttackModeInfoString;
            GameModeforFirebase = "Time Attack";

            foreach (Image t in ObjTickObjects)
            {
                t.gameObject.SetActive(false);
            }

            foreach (Text e in missionsText)
            {
                e.gameObject.SetActive(false);
            }

        }           
            else if (MissionManager.instance.freePlay != "false")
        {
            MissionTitle.text = LocalizationManager.PreGameFreePlayString;
            GameModeforFirebase = "Free Play";

            foreach (Image t in ObjTickObjects)
            {
                t.gameObject.SetActive(false);
            }

            foreach (Text e in missionsText)
            {
                e.gameObject.SetActive(false);
            }
        }

		showTips ();

        // The indicator row stays hidden unless the career block below turns it back on.
        if(objIndicatorGo != null){
            objIndicatorGo.SetActive(false);
        }

        

        if (MissionManager.instance.freePlay == "false" && ModeSelector.instance.gameMode == GameMode.career)
        {
            totalObj = 0;
            completedObj = 0;

            // An objective string of "0" means the level has no such objective. These five checks
            // match the ones in UpdateMissions1 to 5, so totalObj equals the number of filled
            // slots.
            if (MissionManager.instance.missionsObjectives1Time[cLevel - 1] != "0")
            {
                totalObj += 1;
            }
            if (MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "0")
            {
                totalObj += 1;
            }
            if (MissionManager.instance.missionsObjectives3Flares[cLevel - 1] != "0")
            {
                totalObj += 1;
            }
            if (MissionManager.instance.missionsObjectives4Evades[cLevel - 1] != "0")
            {
                totalObj += 1;
            }
            if (MissionManager.instance.missionsObjectives5CoinPoints[cLevel - 1] != "0")
            {
                totalObj += 1;
            }

            if (objPosImgs.Length != 0)
            {
                for (int i = 0; i < objPosImgs.Length; i++)
                {
                    objPosImgs[i].enabled = false;
                }

                // Example: with three objectives, objImages[0..2] become objPosImgs[3], [4] and
                // [5]. A count of 0 or 5 leaves objImages as it was.
                switch (totalObj)
                {

                    case 1:
                        objImages[0] = objPosImgs[0];
                        break;
                    case 2:
                        objImages[0] = objPosImgs[1];
                        objImages[1] = objPosImgs[2];
                        break;
                    case 3:
                        
                        objImages[0] = objPosImgs[3];
                        objImages[1] = objPosImgs[4];
                        objImages[2] = objPosImgs[5];
                        break;
                    case 4:
                        objImages[0] = objPosImgs[6];
                        objImages[1] = objPosImgs[7];
                        objImages[2] = objPosImgs[8];
                        objImages[3] = objPosImgs[9];
                        break;
                    default:
                        break;

                }
            }

            if (objImages.Length != 0)
            {
                for (int i = 0; i < objImages.Length; i++)
                {
                    objImages[i].enabled = false;
                }

                // Only the first totalObj entries are shown, all tinted with objColor[0], so
                // objImages needs at least totalObj entries.
                for (int i = 0; i < totalObj; i++)
                {
                    objImages[i].enabled = true;
                    objImages[i].color = objColor[0];
                }
            }


            objIndicatorGo.SetActive(true);
        }

    }
    /// <summary>
    /// Start runs after the first OnEnable. Zeroing numOfMissions again makes this refill write to
    /// the same slots instead of carrying on from the count OnEnable left.
    /// </summary>
    void Start () {
		if (ModeSelector.instance.gameMode == GameMode.career && MissionManager.instance.freePlay == "false") {

			cLevel = MissionManager.instance.GetPlayerLevel ();
			MissionTitle.text = LocalizationManager.PreGameObjectivesTextString;
			numOfMissions = 0;
			UpdateMissions1 ();
			UpdateMissions2 ();
			UpdateMissions3 ();
			UpdateMissions4 ();
			UpdateMissions5 ();
		} 
	}

    public void showTips(){
		// The int overload of Random.Range excludes its upper bound, which gives an index from 0
		// to Count - 1. tips must hold at least one entry, since indexing an empty list throws.
		// Both tip fields get the same tip.
		int randomTip = UnityEngine.Random.Range (0, tips.Count);
		tipText.text = tips [randomTip];
        tipText2.text = tips[randomTip];
    }
		
	/// <summary>
	/// Public refresh for career mode that clears and rebuilds the slots, or shows the free-play
	/// title, then picks a new tip. It does nothing in other modes.
	/// </summary>
	public void GetPlayerLevel(){
		if (ModeSelector.instance.gameMode == GameMode.career) {

			cLevel = MissionManager.instance.GetPlayerLevel ();
			MissionTitle.text = LocalizationManager.PreGameObjectivesTextString;

			foreach (Image t in ObjTickObjects) {
				t.gameObject.SetActive (false);
			}

			foreach (Text e in missionsText) {
				e.gameObject.SetActive (false);
			}

			numOfMissions = 0;
			if (MissionManager.instance.freePlay == "false") {

				UpdateMissions1 ();
				UpdateMissions2 ();
				UpdateMissions3 ();
				UpdateMissions4 ();
				UpdateMissions5 ();
				MissionTitle.text = LocalizationManager.PreGameObjectivesTextString;

			} else {
				MissionTitle.text = LocalizationManager.PreGameFreePlayString;
            }
			showTips ();
			Debug.Log ("PreGameGUI GetPlayerLevel() cLevel" + cLevel);

        }

	}

	void Update () {
		
	}



	/// <summary>
	/// Always the first objective checked, so when present it always takes slot 0.
	/// </summary>
	void UpdateMissions1(){
		if (MissionManager.instance.missionsObjectives1Time [cLevel - 1] != "0") {
			originalObj1Text = LocalizationManager.PreGameObjective1TextString1 + MissionManager.instance.missionsObjectives1Time [cLevel - 1] + LocalizationManager.PreGameObjective1TextString2;
			numOfMissions += 1;
			ObjTickObjects [0].gameObject.SetActive (true);
			ObjTickObjects [0].GetComponent<Image> ().sprite = wrongTick;
			missionsText [0].gameObject.SetActive (true);
			missionsText [0].text = originalObj1Text;
		}
	}
	/// <summary>
	/// A value of exactly "1" ends with a different localized string from other non-zero values. As
	/// the second objective checked, it can only land in slot 0 or 1.
	/// </summary>
	void UpdateMissions2(){
		if (MissionManager.instance.missionsObjectives2Power [cLevel - 1] != "0") {
			
			if(MissionManager.instance.missionsObjectives2Power[cLevel - 1] != "1") {
				originalObj2Text = LocalizationManager.PreGameObjective2Text1String1 + MissionManager.instance.missionsObjectives2Power [cLevel - 1] + LocalizationManager.PreGameObjective2Text1String2;
			} else{
				originalObj2Text = LocalizationManager.PreGameObjective2Text1String1 + MissionManager.instance.missionsObjectives2Power [cLevel - 1] + LocalizationManager.PreGameObjective2Text2String3;
			}

			numOfMissions += 1;
			if (numOfMissions == 1) {
				ObjTickObjects [0].gameObject.SetActive (true);
				ObjTickObjects [0].GetComponent<Image> ().sprite = wrongTick;
				missionsText [0].gameObject.SetActive (true);
				missionsText [0].text = originalObj2Text;
			} else  if (numOfMissions == 2) {
				ObjTickObjects [1].gameObject.SetActive (true);
				ObjTickObjects [1].GetComponent<Image> ().sprite = wrongTick;
				missionsText [1].gameObject.SetActive (true);
				missionsText [1].text = originalObj2Text;
			} 

			Debug.Log ("NOM "+numOfMissions);
		}
	}
	/// <summary>
	/// Same pattern as the others: the new numOfMissions picks the slot, and the tick is reset to
	/// wrongTick so the objective starts unmarked. Being third, it can only reach slot 2.
	/// </summary>
	void UpdateMissions3(){
		if (MissionManager.instance.missionsObjectives3Flares [cLevel - 1] != "0") {
			originalObj3Text = LocalizationManager.PreGameObjective3TextString1 + MissionManager.instance.missionsObjectives3Flares [cLevel - 1] + LocalizationManager.PreGameObjective3TextString2;
			numOfMissions += 1;
			if (numOfMissions == 1) {
				ObjTickObjects [0].gameObject.SetActive (true);
				ObjTickObjects [0].GetComponent<Image> ().sprite = wrongTick;
				missionsText [0].gameObject.SetActive (true);
				missionsText [0].text = originalObj3Text;
			} else if (numOfMissions == 2) {
				ObjTickObjects [1].gameObject.SetActive (true);
				ObjTickObjects [1].GetComponent<Image> ().sprite = wrongTick;
				missionsText [1].gameObject.SetActive (true);
				missionsText [1].text = originalObj3Text;
			} else if (numOfMissions == 3) {
				ObjTickObjects [2].gameObject.SetActive (true);
				ObjTickObjects [2].GetComponent<Image> ().sprite = wrongTick;
				missionsText [2].gameObject.SetActive (true);
				missionsText [2].text = originalObj3Text;
			}

		}
	}
	/// <summary>
	/// Fourth objective, so it fills whichever of slots 0 to 3 the running count reaches.
	/// </summary>
	void UpdateMissions4(){
		if (MissionManager.instance.missionsObjectives4Evades [cLevel - 1] != "0") {
            originalObj4Text = LocalizationManager.PreGameObjective3TextString1 + MissionManager.instance.missionsObjectives4Evades[cLevel - 1] + LocalizationManager.PreGameObjective4TextString;

            numOfMissions += 1;
			if (numOfMissions == 1) {
				ObjTickObjects [0].gameObject.SetActive (true);
				ObjTickObjects [0].GetComponent<Image> ().sprite = wrongTick;
				missionsText [0].gameObject.SetActive (true);
				missionsText [0].text = originalObj4Text;
			} else if (numOfMissions == 2) {
				ObjTickObjects [1].gameObject.SetActive (true);
				ObjTickObjects [1].GetComponent<Image> ().sprite = wrongTick;
				missionsText [1].gameObject.SetActive (true);
				missionsText [1].text = originalObj4Text;
			} else if (numOfMissions == 3) {
				ObjTickObjects [2].gameObject.SetActive (true);
				ObjTickObjects [2].GetComponent<Image> ().sprite = wrongTick;
				missionsText [2].gameObject.SetActive (true);
				missionsText [2].text = originalObj4Text;
			}  else if (numOfMissions == 4) {
				ObjTickObjects [3].gameObject.SetActive (true);
				ObjTickObjects [3].GetComponent<Image> ().sprite = wrongTick;
				missionsText [3].gameObject.SetActive (true);
				missionsText [3].text = originalObj4Text;
			}
		}
	}
	/// <summary>
	/// Last objective checked; with all five present it fills slot 4.
	/// </summary>
	void UpdateMissions5(){
		if (MissionManager.instance.missionsObjectives5CoinPoints [cLevel - 1] != "0") {
			originalObj5Text = LocalizationManager.PreGameObjective2Text1String1 + MissionManager.instance.missionsObjectives5CoinPoints [cLevel - 1] + LocalizationManager.PreGameObjective5TextString;
			numOfMissions += 1;
			if (numOfMissions == 1) {
				ObjTickObjects [0].gameObject.SetActive (true);
				ObjTickObjects [0].GetComponent<Image> ().sprite = wrongTick;
				missionsText [0].gameObject.SetActive (true);
				missionsText [0].text = originalObj5Text;
			} else if (numOfMissions == 2) {
				ObjTickObjects [1].gameObject.SetActive (true);
				ObjTickObjects [1].GetComponent<Image> ().sprite = wrongTick;
				missionsText [1].gameObject.SetActive (true);
				missionsText [1].text = originalObj5Text;
			} else if (numOfMissions == 3) {
				ObjTickObjects [2].gameObject.SetActive (true);
				ObjTickObjects [2].GetComponent<Image> ().sprite = wrongTick;
				missionsText [2].gameObject.SetActive (true);
				missionsText [2].text = originalObj5Text;
			}  else if (numOfMissions == 4) {
				ObjTickObjects [3].gameObject.SetActive (true);
				ObjTickObjects [3].GetComponent<Image> ().sprite = wrongTick;
				missionsText [3].gameObject.SetActive (true);
				missionsText [3].text = originalObj5Text;
			} else if (numOfMissions == 5) {
				ObjTickObjects [4].gameObject.SetActive (true);
				ObjTickObjects [4].GetComponent<Image> ().sprite = wrongTick;
				missionsText [4].gameObject.SetActive (true);
				missionsText [4].text = originalObj5Text;
			}
		}
	}


	/// <summary>
	/// Hides this panel, opens the shop and refreshes the power-up items on offer.
	/// </summary>
	public void OnShopButtonClick(){
		SoundsManager.instance.PlayMenuButtonSound ();
		gameObject.SetActive (false);

		GUIManager.instance.ShowShopGUI ();
		BuyPowerUps.instance.SetPowerUpItems ();
    }

	public void OnPlayButtonClick(){
		SoundsManager.instance.PlayMenuButtonSound ();
		// The game is started before the panel is hidden and before the trial count is changed.
		GameManager.instance.StartGame (true, true);
		gameObject.SetActive (false);

		// Each play of a trial plane uses up one try and is saved at once. Example: with 1 try
		// left, the count drops to 0, so isTrial is cleared and saved again.
		if (SaveManager.Instance.state.isTrial) {
			SaveManager.Instance.state.trialPlaneTries -= 1;
			SaveManager.Instance.UpdateState ();

			if (SaveManager.Instance.state.trialPlaneTries == 0) {
				SaveManager.Instance.state.isTrial = false;
				SaveManager.Instance.UpdateState ();
			}
		}
	}

	/// <summary>
	/// Returns to the main menu and hides this panel.
	/// </summary>
	public void OnHomeButtonClick(){
		SoundsManager.instance.PlayMenuButtonSound ();
		GUIManager.instance.ShowMainMenuGUI ();
		gameObject.SetActive (false);
	}
}
