using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Owns the shop planes: which ones were bought with coins and which one the next round flies.
/// Both are kept in PlayerPrefs: the bought names in "BoughtItems" (joined with '|'), the chosen
/// plane's name in "ShopItemToUse".
/// </summary>
public class ShopHandler : MonoBehaviour {

	public static ShopHandler instance;

	/// <summary>
	/// The 20 shop planes in ShopItemProperties.planeId order, each named as CameraFollow lists it.
	/// </summary>
	public ShopItem[] shopItems;
	/// <summary>
	/// The plane everyone owns and flies when nothing else is chosen.
	/// </summary>
	public ShopItem defaultItem;

	public ShopItem shopItemToUse;

	private List<string> boughtItemsNames;

	void Awake() {
		instance = this;

		boughtItemsNames = new List<string>(PlayerPrefs.GetString("BoughtItems").Split(new char[] {'|'}, StringSplitOptions.RemoveEmptyEntries));

		// Read here, before any Start, because CameraFollow picks its background in Start.
		shopItemToUse = defaultItem;
		string savedName = PlayerPrefs.GetString("ShopItemToUse");
		for (int i = 0; i < shopItems.Length; i++) {
			if (shopItems[i].name == savedName) {
				shopItemToUse = shopItems[i];
			}
		}
	}

	public List<string> GetBoughtItemsNames() {
		return boughtItemsNames;
	}

	/// <summary>
	/// Chooses the plane for the next round, saves the choice and shows its background. vipPlane
	/// is the VIP ability it flies with (VIPPlaneSelector: its page + 1, in page order shield,
	/// booster, shock wave, flares, bullets); 0, any other caller, is none.
	/// </summary>
	public void SetShopItemToUse(ShopItem item, int vipPlane = 0) {
		shopItemToUse = item;
		PlayerPrefs.SetString("ShopItemToUse", item.name);
		PlayerPrefs.Save();

		SaveManager.Instance.state.vipPlaneSelected = vipPlane;
		SaveManager.Instance.state.shieldPlaneSelected = vipPlane == 1;
		SaveManager.Instance.state.boosterPlaneSelected = vipPlane == 2;
		SaveManager.Instance.state.shockwavePlaneSelected = vipPlane == 3;
		SaveManager.Instance.state.flarePlaneSelected = vipPlane == 4;
		SaveManager.Instance.state.shooterPlaneSelected = vipPlane == 5;
		SaveManager.Instance.UpdateState();

		// CameraFollow sets its instance in its own Start, so a choice made before then is picked
		// up by that Start.
		if (CameraFollow.instance != null) {
			CameraFollow.instance.changeBackground();
		}
	}

	/// <summary>
	/// Called by ShopItem.Buy, which has already marked the item unlocked: the price is paid, the
	/// plane is saved as bought and becomes the plane in use.
	/// </summary>
	public void UnlockShopItem(ShopItem item) {
		ScoreHandler.instance.removeSpecialPoints(item.price);

		boughtItemsNames.Add(item.name);
		PlayerPrefs.SetString("BoughtItems", string.Join("|", boughtItemsNames));
		PlayerPrefs.Save();

		SetShopItemToUse(item);
	}
}
