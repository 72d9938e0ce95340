using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Checks VIP access whenever the store is ready or a subscription was bought.
/// </summary>
public class VipTest : MonoBehaviour {

	public static VipTest instance;

	/// <summary>
	/// The subscription's state: Purchaser writes the store receipt's flags here; without a live
	/// receipt it shows the saved VIP state.
	/// </summary>
	public Text vipText;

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
	}
}
