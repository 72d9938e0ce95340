using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Checks VIP access whenever the store is ready (as the main menu opens) or a subscription was
/// bought, and gives a VIP player the daily bonus.
/// </summary>
public class VipTest : MonoBehaviour {

	public static VipTest instance;

	/// <summary>
	/// The subscription's state: Purchaser writes the store receipt's flags here; without a live
	/// receipt it shows the saved VIP state.
	/// </summary>
	public Text vipText;
	public int vipDailyCoins = 500;

	void Awake() {
		instance = this;
	}

	public void OnInitialized() {
		// Only a live store receipt grants VIP here; Purchaser itself ends an expired one.
		if (Purchaser.instance.IsSubscriptionActive()) {
			SaveManager.Instance.state.isVIPSub = true;
			SaveManager.Instance.UpdateState();
			MainMenuGUI.instance.NoAds();
		} else {
			vipText.text = SaveManager.Instance.state.isVIPSub ? "VIP" : string.Empty;
		}
		if (SaveManager.Instance.state.isVIPSub) {
			DailyBonus();
		}
	}

	/// <summary>
	/// Once a day (the day kept as "VipBonusDay"): the bonus coins and the menu's bonus notice.
	/// </summary>
	void DailyBonus() {
		string today = System.DateTime.Now.ToString("yyyy-MM-dd");
		if (PlayerPrefs.GetString("VipBonusDay") == today) {
			return;
		}
		PlayerPrefs.SetString("VipBonusDay", today);
		ScoreHandler.instance.increaseSpecialPoints(vipDailyCoins);
		MainMenuGUI.instance.dailyBonusVipCoinsText.text = LocalizationManager.vipDailyCoinsBonusString;
		// The highlight runs on the main menu, so only while it is on screen (a subscription can be
		// bought from the coin shop too).
		if (MainMenuGUI.instance.isActiveAndEnabled) {
			MainMenuGUI.instance.ShowVipBonusCoins();
		}
	}
}
