/*
 * Runs a single limited-time offer for one fixed plane over a trialTimeInSecs window that starts
 * at the first saved launch. A rewarded ad unlocks the plane until that window ends. Start seeds
 * gameStartTimeUSJet once after a one-second delay and then sets init. From then on Update shows
 * the countdown, toggles the use button from isUSJetTrial and closes the offer for good outside
 * gameplay. It also refreshes the localized labels every frame. The window never rolls over: once
 * USJetTrialOver is set, the offer stays hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class USJetFreeTrial : MonoBehaviour {

	public static USJetFreeTrial instance;
	public ShopItem defaultItem;
	public ShopItem trialShopItem;
	public GameObject menuUI;
	public Text MenuTimerText;
	public GameObject trialPanel;
	public Text panelTimerText;
	public GameObject useButton;
	public GameObject trialPlaneGo;
	/// <summary>
	/// Window length in seconds; 86400 is one day.
	/// </summary>
	public float trialTimeInSecs = 86400.0f;
	private float secsLeft;

	[Header("StaticText")]
	public Text offerEndsText;
	public Text tryNowForText;
	public Text freeText;
	public Text fourthOfJulyText;
	public Text tryThisPlaneFor24HrsText;
	public Text offerEndsInText;
	public Text startFreeTrialText;
	public Text afterShortVideoText;
	public Text selectThisPlaneText;

	private bool init;

	void Awake()
	{
		instance = this;
	}

	IEnumerator Start () {
		
		init = false;

		trialPanel.SetActive (false);
		trialPlaneGo.SetActive (false);

		yield return new WaitForSeconds (1f);
		// Seeded only when no start time is saved and the offer is still open, so relaunching does
		// not restart the window.
		if (SaveManager.Instance.state.gameStartTimeUSJet == 0 && SaveManager.Instance.state.USJetTrialOver == false) {
			SaveManager.Instance.state.gameStartTimeUSJet = ((ulong)System.DateTime.Now.Ticks);
			SaveManager.Instance.state.USJetTrialOver = false;
			SaveManager.Instance.UpdateState ();
		}

		init = true;
	}
	
	void Update () {

		if (!init)
			return;

		if (SaveManager.Instance.state.USJetTrialOver == false) {
			
			trialPlaneGo.SetActive (true);
			// For example, 3700 seconds after the start there are 86400 - 3700 = 82700 left, which
			// splits into 22 hours with 3500 remaining and is shown as 22:58:20.
			ulong diff = ((ulong)System.DateTime.Now.Ticks) - SaveManager.Instance.state.gameStartTimeUSJet;
			secsLeft = trialTimeInSecs - ((float)(diff / System.TimeSpan.TicksPerSecond));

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
		} else {
			trialPlaneGo.SetActive (false);
		}

		// The use button depends only on the ad having unlocked the plane, not on the remaining
		// time.
		if (SaveManager.Instance.state.isUSJetTrial) {
			useButton.SetActive (true);
		} else {
			useButton.SetActive (false);
		}

		// Past the window and outside gameplay, the unlock and the offer both end permanently and
		// defaultItem is selected. During play the check waits until the game state changes.
		if (SaveManager.Instance.state.USJetTrialOver == false && secsLeft < 0.0f && GameManager.instance.gameState != GameManager.GameState.game) {
			SaveManager.Instance.state.isUSJetTrial = false;
			SaveManager.Instance.state.USJetTrialOver = true;
			ShopHandler.instance.SetShopItemToUse(defaultItem);
			SaveManager.Instance.UpdateState ();
		}

		// Labels are reassigned every frame, so a language change shows without re-enabling.
		offerEndsText.text = LocalizationManager.offerEndsString;
		tryNowForText.text = LocalizationManager.tryNowForString;
		freeText.text = LocalizationManager.freeString;
		fourthOfJulyText.text = LocalizationManager.fourthOfJulyString;
		tryThisPlaneFor24HrsText.text = LocalizationManager.tryThisPlaneFor24HrsString;
		offerEndsInText.text = LocalizationManager.ValidFor;
		startFreeTrialText.text = LocalizationManager.StartFreeTrialString;
		afterShortVideoText.text = LocalizationManager.afterShortVideoString;
		selectThisPlaneText.text = LocalizationManager.selectThisPlaneString;
	}

	public void OnClickUSJetTrialPlane()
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
	/// rewardAdId 2 tells the ad completion apart from TrialPlane's value 1.
	/// </summary>
	public void OnClickWatchAd()
	{
		SoundsManager.instance.PlayMenuButtonSound ();
		SaveManager.Instance.state.rewardAdId = 2;
		SaveManager.Instance.UpdateState ();
		GoogleMobileAdsDemoScript.instance.ShowRewardVideo ();
	}

	/// <summary>
	/// A completion while the unlock is already set returns early. The unlock has no timer of its
	/// own and lasts until the window closes.
	/// </summary>
	public void OnAdCompleted()
	{
		if (SaveManager.Instance.state.isUSJetTrial == true) {
			return;
		}
		SaveManager.Instance.state.rewardAdId = 0;
		SaveManager.Instance.state.isUSJetTrial = true;
		SaveManager.Instance.UpdateState ();
	}

	public void OnClickUsePlane()
	{
		SoundsManager.instance.PlayMenuButtonSound ();
		ShopGUI.instance.OnClickPlayUSJetTrial ();
		trialPanel.SetActive(false);
		menuUI.SetActive(false);
	}
}
