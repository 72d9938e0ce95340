using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The special coin packs offer (the store's pack 5 and pack 6), valid for today. Its button on the
/// main menu shows once the store has answered; the packs are bought through Purchaser.
/// </summary>
public class SpecialOffer : MonoBehaviour {

	public static SpecialOffer instance;

	/// <summary>
	/// Whether the store has initialised; Purchaser sets it.
	/// </summary>
	[HideInInspector] public bool initialized;

	public GameObject offerPanel;
	public GameObject offerButton;

	public Text coinsText1;
	public Text coinsText2;
	public Text costText1;
	public Text costText2;
	public Text validForTodayText;

	void Awake() {
		instance = this;
	}

	public void SetShopCoinsData(string coins1, string coins2) {
		coinsText1.text = coins1;
		coinsText2.text = coins2;
	}

	public void SetShopCoinsCostData(string cost1, string cost2) {
		costText1.text = LocalizationManager.getit + cost1;
		costText2.text = LocalizationManager.getit + cost2;
	}

	public void OnInitialized() {
		validForTodayText.text = LocalizationManager.validForTodayString;
		offerButton.SetActive(true);
	}

	public void OnClickSpecialOffer() {
		SoundsManager.instance.PlayMenuButtonSound();
		offerPanel.SetActive(true);
	}

	public void OnClickHome() {
		SoundsManager.instance.PlayMenuButtonSound();
		offerPanel.SetActive(false);
	}
}
