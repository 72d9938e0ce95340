using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The VIP access offer: weekly (after a 7-day free trial), monthly and yearly subscriptions at
/// the store's prices. Its buttons buy through Purchaser; a paid subscription closes the panel.
/// </summary>
public class Subscription : MonoBehaviour {

	public static Subscription instance;

	public GameObject subPanel;

	[HideInInspector] public string wCostString;
	[HideInInspector] public string mCostString;
	[HideInInspector] public string yCostString;

	public Text weeklyText;
	public Text monthlyText;
	public Text yearlyText;

	[Header("StaticText")]
	public Text freeTrialText;
	public Text mostPopularText;
	public Text getAllPlanesText;
	public Text dailyCoinsText;
	public Text removeAdsText;
	public Text startNowText;
	public Text cancelText;

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// Called by Purchaser once the store has given the prices.
	/// </summary>
	public void OnInit() {
		SetTexts();
	}

	/// <summary>
	/// The VIP button opens the offer; the offer's cancel button (and the back key) closes it.
	/// </summary>
	public void OnClickSubButton() {
		SoundsManager.instance.PlayMenuButtonSound();
		if (subPanel.activeSelf) {
			subPanel.SetActive(false);
		} else {
			SetTexts();
			subPanel.SetActive(true);
		}
	}

	void SetTexts() {
		weeklyText.text = LocalizationManager.freefor7daysString + "\n" + LocalizationManager.thenString + " " + wCostString + " " + LocalizationManager.perWeekString;
		monthlyText.text = mCostString + " " + LocalizationManager.monthlyString;
		yearlyText.text = yCostString + " " + LocalizationManager.yearlyString;

		freeTrialText.text = LocalizationManager.freeTrialString;
		mostPopularText.text = LocalizationManager.mostPopularString;
		getAllPlanesText.text = LocalizationManager.getAllPlanesString;
		dailyCoinsText.text = LocalizationManager.getVipPlanesString;
		removeAdsText.text = LocalizationManager.removeAdsString;
		startNowText.text = LocalizationManager.startNowString;
		cancelText.text = LocalizationManager.cancleString;
	}
}
