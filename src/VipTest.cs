using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Checks VIP access whenever the store is ready or a subscription was bought, and pays the VIP
/// daily bonus (once a calendar day, saved under "VipBonusDate").
/// </summary>
public class VipTest : MonoBehaviour {

	public static VipTest instance;

	/// <summary>
	/// The subscription's state: Purchaser writes the store receipt's flags here; without a live
	/// receipt it shows the saved VIP state.
	/// </summary>
	public Text vipText;
	public int dailyBonusCoins = 500;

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

		string today = DateTime.Now.ToString("yyyyMMdd");
		if (SaveManager.Instance.state.isVIPSub && PlayerPrefs.GetString("VipBonusDate") != today) {
			PlayerPrefs.SetString("VipBonusDate", today);
			PlayerPrefs.Save();
			ScoreHandler.instance.increaseSpecialPoints(dailyBonusCoins);

			MainMenuGUI.instance.dailyBonusVipCoinsText.text = LocalizationManager.vipDailyCoinsBonusString;
			// The highlight runs on the main menu, so only while it is on screen.
			if (MainMenuGUI.instance.isActiveAndEnabled) {
				MainMenuGUI.instance.ShowVipBonusCoins();
			}
		}
	}
}
