/*
 * Runs a rotating free-trial offer for one plane taken from trailShopItems, using two countdowns
 * kept in saved state. The first is a daily window measured from gameStartTime against
 * timeForNewTrialPlane. The second is a trialTimeInSecs period measured from trytime once a
 * rewarded ad grants the trial. Start and OnEnable restore the saved plane, seed missing
 * timestamps and fill the localized labels before setting init, which Update waits for. Each frame
 * Update formats the countdown that applies and ends an expired trial with the default plane. It
 * then lets CorrectTimer roll the window and draw a new random plane.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

public class TrialPlane : MonoBehaviour {

	public static TrialPlane instance;
	public ShopItem defaultItem;
	public ShopItem[] trailShopItems;
	public ShopItem todayShopItem;
	public GameObject menuUI;
	public Text MenuTimerText;
	public GameObject trialPanel;
	public Image[] previewShopItemImg;
	public GameObject[] heliBlades;
	public GameObject[] droneBlades;
	public GameObject[] ufoLights;
	public Text panelTimerText;
	public GameObject useButton;
	public GameObject trialPlaneGo;
	/// <summary>
	/// Trial length in seconds once an ad grants it; 600 is ten minutes.
	/// </summary>
	public float trialTimeInSecs = 600.0f;
	/// <summary>
	/// Length of one offer window in seconds; 86400 is one day. It is added to or subtracted from
	/// timeForNewTrialPlane whenever the window rolls.
	/// </summary>
	public float trialTimeForNewPlanes = 86400.0f;
	/// <summary>
	/// secsLeft is reduced to the sub-hour remainder while the timer is formatted. sLeft keeps the
	/// whole remaining seconds for CorrectTimer and the visibility test.
	/// </summary>
	private float secsLeft;
	private float sLeft;

	[Header("StaticText")]
	public Text freeTrialText;
	public Text tryThisPlaneText;
	public Text tryThisPlaneForText;
	public Text mins10Text;
	public Text offerEndsInText;
	public Text afterShortVideoAdText;
	public Text startFreeTrialText;
	public Text selectThisPlaneText;

	private bool notificationSet;
	/// <summary>
	/// Stays false until saved state is read and labels are filled, and Update returns at once
	/// while it is false.
	/// </summary>
	private bool init;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Hides the panel and the offer, waits one second, then seeds state. A trytime of 0 means no
	/// trial was ever recorded, so trytime is set to now and isTrial is cleared.
	/// </summary>
	IEnumerator Start () {

		init = false;
		notificationSet = false;

		trialPanel.SetActive (false);
		trialPlaneGo.SetActive (false);

		yield return new WaitForSeconds (1f);

		if (SaveManager.Instance.state.trytime == 0) {
			SaveManager.Instance.state.isTrial = false;
			SaveManager.Instance.state.trytime = ((ulong)DateTime.Now.Ticks);
		}

		// A window length of zero or less is reset to one full window.
		if (SaveManager.Instance.state.timeForNewTrialPlane <= 0.0f) {
			SaveManager.Instance.state.timeForNewTrialPlane = trialTimeForNewPlanes;
		}

		if (SaveManager.Instance.state.gameStartTime == 0) {
			SaveManager.Instance.state.gameStartTime = ((ulong)DateTime.Now.Ticks);
		}

		// An empty saved name stores the inspector's plane. Otherwise the trial item whose
		// GameObject name matches is used, and with no match the inspector's plane stays.
		if (SaveManager.Instance.state.todayShopItem == string.Empty) {
			SaveManager.Instance.state.todayShopItem = todayShopItem.gameObject.name;
		} else {
			for (int i = 0; i < trailShopItems.Length; i++) {
				if (SaveManager.Instance.state.todayShopItem == trailShopItems [i].gameObject.name) {
					todayShopItem = trailShopItems [i];
				}
			}
		}
		previewShopItemImg[0].sprite = todayShopItem.GetComponent<SpriteRenderer> ().sprite;
		previewShopItemImg[1].sprite = todayShopItem.GetComponent<SpriteRenderer>().sprite;
		ExtendedPlaneObjects ();
		// Persists the seeded values before the labels are filled and init opens Update.
		SaveManager.Instance.UpdateState ();

		freeTrialText.text = LocalizationManager.MenuFreeTrialTextString;
		tryThisPlaneText.text = LocalizationManager.TryThisPlaneTextString;
		tryThisPlaneForText.text = LocalizationManager.tryThisPlaneFor;
		mins10Text.text = LocalizationManager.mins10String;
		offerEndsInText.text = LocalizationManager.offerEndsInString;
		afterShortVideoAdText.text = LocalizationManager.afterShortVideoString;
		startFreeTrialText.text = LocalizationManager.StartFreeTrialString;
		selectThisPlaneText.text = LocalizationManager.selectThisPlaneString;
		init = true;
	}

	/// <summary>
	/// Repeats Start's setup without the delay. The previews are refreshed from the current plane
	/// before the SaveManager check.
	/// </summary>
	void OnEnable()
	{
		previewShopItemImg [0].sprite = todayShopItem.GetComponent<SpriteRenderer> ().sprite;
		previewShopItemImg [1].sprite = todayShopItem.GetComponent<SpriteRenderer> ().sprite;
		ExtendedPlaneObjects ();

		init = false;
		notificationSet = false;

		trialPanel.SetActive(false);
		trialPlaneGo.SetActive (false);

		if (SaveManager.Instance == null) {
			return;
		}

		if (SaveManager.Instance.state.trytime == 0) {
			SaveManager.Instance.state.isTrial = false;
			SaveManager.Instance.state.trytime = ((ulong)DateTime.Now.Ticks);
		}

		if (SaveManager.Instance.state.timeForNewTrialPlane <= 0.0f) {
			SaveManager.Instance.state.timeForNewTrialPlane = trialTimeForNewPlanes;
		}

		if (SaveManager.Instance.state.gameStartTime == 0) {
			SaveManager.Instance.state.gameStartTime = ((ulong)DateTime.Now.Ticks);
		}

		if (SaveManager.Instance.state.todayShopItem == string.Empty) {
			SaveManager.Instance.state.todayShopItem = todayShopItem.gameObject.name;
		} else {
			for (int i = 0; i < trailShopItems.Length; i++) {
				if (SaveManager.Instance.state.todayShopItem == trailShopItems [i].gameObject.name) {
					todayShopItem = trailShopItems [i];
				}
			}
		}
		previewShopItemImg[0].sprite = todayShopItem.GetComponent<SpriteRenderer> ().sprite;
		previewShopItemImg[1].sprite = todayShopItem.GetComponent<SpriteRenderer>().sprite;
		ExtendedPlaneObjects ();
		SaveManager.Instance.UpdateState ();

		freeTrialText.text = LocalizationManager.MenuFreeTrialTextString;
		tryThisPlaneText.text = LocalizationManager.TryThisPlaneTextString;
		tryThisPlaneForText.text = LocalizationManager.tryThisPlaneFor;
		mins10Text.text = LocalizationManager.mins10String;
		offerEndsInText.text = LocalizationManager.offerEndsInString;
		afterShortVideoAdText.text = LocalizationManager.afterShortVideoString;
		startFreeTrialText.text = LocalizationManager.StartFreeTrialString;
		selectThisPlaneText.text = LocalizationManager.selectThisPlaneString;
		init = true;
	}

	/// <summary>
	/// Turns on extra parts by exact GameObject name: rotor blades for "AH-64", lights for "UFO"
	/// and blades for "Drone". Any other plane turns all three groups off.
	/// </summary>
	void ExtendedPlaneObjects()
	{
		if (todayShopItem.gameObject.name == "AH-64") {
			for (int i = 0; i < heliBlades.Length; i++) {
				heliBlades [i].SetActive (true);
			}
		} else {
			for (int i = 0; i < heliBlades.Length; i++) {
				heliBlades [i].SetActive (false);
			}
		}

		if (todayShopItem.gameObject.name == "UFO") {
			for (int i = 0; i < ufoLights.Length; i++) {
				ufoLights [i].SetActive (true);
			}
		} else {
			for (int i = 0; i < ufoLights.Length; i++) {
				ufoLights [i].SetActive (false);
			}
		}

		if (todayShopItem.gameObject.name == "Drone") {
			for (int i = 0; i < droneBlades.Length; i++) {
				droneBlades [i].SetActive (true);
			}
		} else {
			for (int i = 0; i < droneBlades.Length; i++) {
				droneBlades [i].SetActive (false);
			}
		}
	}

	void Update()
	{
		if (!init)
			return;

		// During a trial the count runs from trytime. For example, 130 seconds after the ad there
		// are 600 - 130 = 470 left, shown as 07 minString 50 secString on the panel and 00:07:50
		// in the menu.
		if (SaveManager.Instance.state.isTrial) {
			// The tick difference is divided as integers, so partial seconds are dropped before
			// the float subtraction.
			ulong diff = ((ulong)DateTime.Now.Ticks) - SaveManager.Instance.state.trytime;
			secsLeft = trialTimeInSecs - ((float)(diff / TimeSpan.TicksPerSecond));
			sLeft = trialTimeInSecs - ((float)(diff / TimeSpan.TicksPerSecond));

			int hour = (int)(secsLeft / 3600f);
			secsLeft -= hour * 3600;
			int minutes = (int)(secsLeft / 60f);
			int seconds = (int)(secsLeft % 60f);

			if (hour > 0) {
				panelTimerText.text = hour.ToString ("00") + LocalizationManager.hourString + " " + minutes.ToString ("00") + LocalizationManager.minString + " " + seconds.ToString ("00") + LocalizationManager.secString;
			} else if (minutes > 0) {
				panelTimerText.text = minutes.ToString ("00") + LocalizationManager.minString + " " + seconds.ToString ("00") + LocalizationManager.secString;
			} else {
				panelTimerText.text = seconds.ToString ("00") + LocalizationManager.secString;
			}

			MenuTimerText.text = hour.ToString ("00") + ":" + minutes.ToString ("00") + ":" + seconds.ToString ("00");

			useButton.SetActive (true);
		} else {
			// Outside a trial the count runs from gameStartTime up to timeForNewTrialPlane, which
			// grows by one window on each roll. For example, 30 hours after the first launch the
			// first roll lifts it to 172800, leaving 172800 - 108000 = 64800 seconds, shown as
			// 18:00:00.
			ulong diff = ((ulong)DateTime.Now.Ticks) - SaveManager.Instance.state.gameStartTime;
			secsLeft = SaveManager.Instance.state.timeForNewTrialPlane - ((float)(diff / TimeSpan.TicksPerSecond));
			sLeft = SaveManager.Instance.state.timeForNewTrialPlane - ((float)(diff / TimeSpan.TicksPerSecond));

			int hour = (int)(secsLeft / 3600f);
			secsLeft -= hour * 3600;
			int minutes = (int)(secsLeft / 60f);
			int seconds = (int)(secsLeft % 60f);

			if (hour > 0) {
				panelTimerText.text = hour.ToString ("00") + LocalizationManager.hourString + " " + minutes.ToString ("00") + LocalizationManager.minString + " " + seconds.ToString ("00") + LocalizationManager.secString;
			} else if (minutes > 0) {
				panelTimerText.text = minutes.ToString ("00") + LocalizationManager.minString + " " + seconds.ToString ("00") + LocalizationManager.secString;
			} else {
				panelTimerText.text = seconds.ToString ("00") + LocalizationManager.secString;
			}

			MenuTimerText.text = hour.ToString ("00") + ":" + minutes.ToString ("00") + ":" + seconds.ToString ("00");

			useButton.SetActive (false);
		}

		// Runs after the labels are written, so a roll blanks them for this frame.
		CorrectTimer ();

		// An expired trial ends only outside active gameplay, so a match in progress keeps the
		// plane. Ending it selects defaultItem and clears the VIP choice and every special-plane
		// flag.
		if (SaveManager.Instance.state.isTrial && secsLeft <= 0.0f && GameManager.instance.gameState != GameManager.GameState.game) {
			SaveManager.Instance.state.isTrial = false;

			ShopHandler.instance.SetShopItemToUse (defaultItem);
			SaveManager.Instance.state.vipPlaneSelected = 0;
			SaveManager.Instance.state.flarePlaneSelected = false;
			SaveManager.Instance.state.shieldPlaneSelected = false;
			SaveManager.Instance.state.boosterPlaneSelected = false;
			SaveManager.Instance.state.shooterPlaneSelected = false;
			SaveManager.Instance.state.shockwavePlaneSelected = false;

			SaveManager.Instance.UpdateState ();
		}

		// When isServerVIPSub is set the offer objects are left as they are.
		if (SaveManager.Instance.state.isServerVIPSub == false) {
			// The trial plane is hidden once the day's plane was tried, when the countdown has run
			// out, or when it reads more than a day.
			if ((SaveManager.Instance.state.isTrial == false && SaveManager.Instance.state.planeTried == true) || (SaveManager.Instance.state.isTrial == false && sLeft <= 0.0f) || (SaveManager.Instance.state.isTrial == false && sLeft > trialTimeForNewPlanes)) {
				trialPlaneGo.SetActive (false);
				trialPanel.SetActive (false);
			} else {
				trialPlaneGo.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Rolls the offer window while no trial runs. Each roll blanks both timers, clears planeTried
	/// so a new ad can grant a trial, and saves. It then draws a plane with the int Range, whose
	/// upper bound Length is excluded, saves its name and refreshes the previews.
	/// </summary>
	void CorrectTimer()
	{
		if (SaveManager.Instance.state.isTrial == false && sLeft <= 0.0f) {
			panelTimerText.text = string.Empty;
			MenuTimerText.text = string.Empty;

			// Moves the deadline one window later. If more than one window has passed, later
			// frames keep rolling until sLeft is positive again.
			SaveManager.Instance.state.timeForNewTrialPlane += trialTimeForNewPlanes;
			SaveManager.Instance.state.planeTried = false;
			SaveManager.Instance.UpdateState ();

			todayShopItem = trailShopItems [UnityEngine.Random.Range (0, trailShopItems.Length)];

			SaveManager.Instance.state.todayShopItem = todayShopItem.gameObject.name;
			SaveManager.Instance.UpdateState ();
			previewShopItemImg[0].sprite = todayShopItem.GetComponent<SpriteRenderer> ().sprite;
			previewShopItemImg[1].sprite = todayShopItem.GetComponent<SpriteRenderer> ().sprite;
			ExtendedPlaneObjects ();
		}

		// A countdown of more than a day, such as after the clock is set back, pulls the deadline
		// back one day.
		if (SaveManager.Instance.state.isTrial == false && sLeft > trialTimeForNewPlanes) {
			panelTimerText.text = string.Empty;
			MenuTimerText.text = string.Empty;

			SaveManager.Instance.state.timeForNewTrialPlane -= trialTimeForNewPlanes;
			SaveManager.Instance.state.planeTried = false;
			SaveManager.Instance.UpdateState ();

			todayShopItem = trailShopItems [UnityEngine.Random.Range (0, trailShopItems.Length)];

			SaveManager.Instance.state.todayShopItem = todayShopItem.gameObject.name;
			SaveManager.Instance.UpdateState ();
			previewShopItemImg[0].sprite = todayShopItem.GetComponent<SpriteRenderer> ().sprite;
			previewShopItemImg[1].sprite = todayShopItem.GetComponent<SpriteRenderer> ().sprite;
			ExtendedPlaneObjects ();
		}
	}

	public void SetLocalNotification()
	{
	}

	public void OnClickTrialPlane()
	{
		SoundsManager.instance.PlayMenuButtonSound ();
		trialPanel.SetActive(true);
	}

	public void OnClickCancle()
	{
		SoundsManager.instance.PlayMenuButtonSound ();
		trialPanel.SetActive(false);
	}

	/// <summary>
	/// rewardAdId 1 is saved before the ad plays; USJetFreeTrial uses 2, and OnAdCompleted resets
	/// it to 0.
	/// </summary>
	public void OnClickWatchAd()
	{
		SoundsManager.instance.PlayMenuButtonSound ();
		SaveManager.Instance.state.rewardAdId = 1;
		SaveManager.Instance.UpdateState ();
		GoogleMobileAdsDemoScript.instance.ShowRewardVideo ();
	}

	/// <summary>
	/// Grants at most one trial per window, because planeTried blocks another grant until
	/// CorrectTimer clears it. Setting trytime to now makes Update switch to the trialTimeInSecs
	/// count.
	/// </summary>
	public void OnAdCompleted()
	{
		if (SaveManager.Instance.state.planeTried == true) {
			return;
		}
		SaveManager.Instance.state.rewardAdId = 0;
		SaveManager.Instance.state.isTrial = true;
		SaveManager.Instance.state.trytime = ((ulong)DateTime.Now.Ticks);
		SaveManager.Instance.state.planeTried = true;
		SaveManager.Instance.UpdateState ();
	}

	/// <summary>
	/// Hands the trial plane to ShopGUI, then closes both the panel and the menu.
	/// </summary>
	public void OnClickUsePlane()
	{
		SoundsManager.instance.PlayMenuButtonSound ();
		ShopGUI.instance.OnClickPlayTrialPlane ();
		trialPanel.SetActive(false);
		menuUI.SetActive(false);
	}
}
