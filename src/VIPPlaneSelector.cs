using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The VIP tab's plane scroll. Each page is a plane with a special ability; a subscriber flying
/// it starts with that ability, everyone else sees it locked behind VIP access.
/// </summary>
public class VIPPlaneSelector : MonoBehaviour {

	public static VIPPlaneSelector instance;

	/// <summary>
	/// The plane of each page, in page order: shield, booster, shock wave, flares, bullets.
	/// </summary>
	public ShopItem[] vipPlanes;
	public Text abilityText;
	public Text vipAccessText;

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// Called with the snap scroll's page when the VIP tab opens or the page changes. Only a
	/// subscriber's page becomes the plane in use, with its ability saved for the next round.
	/// </summary>
	public void OnSelectPlane(int page) {
		string[] abilities = {LocalizationManager.startWithShieldString, LocalizationManager.startWithBoosterString,
			LocalizationManager.startWithShockWaveString, LocalizationManager.startWithFlaresString,
			LocalizationManager.continousFireBulletsString};
		abilityText.text = abilities[page];

		if (!SaveManager.Instance.state.isVIPSub) {
			vipAccessText.text = LocalizationManager.accessibleForVipString;
			return;
		}
		vipAccessText.text = string.Empty;

		ShopHandler.instance.SetShopItemToUse(vipPlanes[page], page + 1);
	}
}
