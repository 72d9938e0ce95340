using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop screen: a planes tab (regular and VIP planes, see PlanesSelectorMenu) and a power-ups
/// tab (BuyPowerUps). On the planes tab one plane is shown at a time; its button buys it with
/// coins once the player's level has reached it, or chooses it for the next round once owned.
/// </summary>
public class ShopGUI : MonoBehaviour {

	public static ShopGUI instance;

	[Header("Tabs")]
	public GameObject planesPanel;
	public GameObject powerUpsPanel;

	[Header("Shown plane")]
	public Text planeNameText;
	public Text priceText;
	public Text speedText;
	public Text steeringText;
	/// <summary>
	/// What the plane button does: the unlock level, buy, or select.
	/// </summary>
	public Text planeButtonText;
	/// <summary>
	/// Shown when the plane on show is the one the next round flies.
	/// </summary>
	public GameObject inUseGo;
	public Text specialPointsText;

	private int currentIndex;

	void Awake() {
		instance = this;
	}

	void OnEnable() {
		// Each visit starts on the plane in use.
		currentIndex = ShopHandler.instance.shopItemToUse.GetComponent<ShopItemProperties>().planeId;
	}

	/// <summary>
	/// Refreshed every frame, so level-ups, purchases and a VIP change made anywhere show at once.
	/// </summary>
	void Update() {
		specialPointsText.text = ScoreHandler.instance.specialPoints.ToString();

		ShopItem[] items = ShopHandler.instance.shopItems;
		// Planes not owned are drawn darkened; ShopItem.Buy turns a bought one white.
		for (int i = 0; i < items.Length; i++) {
			items[i].sprite.color = items[i].unlocked ? Color.white : Color.gray;
		}

		ShopItem item = items[currentIndex];
		ShopItemProperties properties = item.GetComponent<ShopItemProperties>();
		planeNameText.text = item.name;
		speedText.text = properties.SpeedMultiplier.ToString();
		steeringText.text = properties.steeringPower.ToString();
		inUseGo.SetActive(item == ShopHandler.instance.shopItemToUse);

		if (item.unlocked) {
			priceText.text = string.Empty;
			planeButtonText.text = LocalizationManager.selectThisPlaneString;
		} else if (MissionManager.instance.playerLevel < item.unlocksAtLevel) {
			priceText.text = item.price.ToString();
			planeButtonText.text = LocalizationManager.ShopTopGreyUnlockTextString + item.unlocksAtLevel;
		} else {
			priceText.text = item.price.ToString();
			planeButtonText.text = LocalizationManager.ShopFlaresBuyTextString;
		}
	}

	public void OnClickNextPlane() {
		SoundsManager.instance.PlayMenuButtonSound();
		currentIndex = (currentIndex + 1) % ShopHandler.instance.shopItems.Length;
	}

	public void OnClickPreviousPlane() {
		SoundsManager.instance.PlayMenuButtonSound();
		currentIndex = (currentIndex + ShopHandler.instance.shopItems.Length - 1) % ShopHandler.instance.shopItems.Length;
	}

	/// <summary>
	/// An owned plane is chosen. A plane above the player's level stays locked. Otherwise the price
	/// is paid if the coins reach it, else the shop's not-enough-coins popup opens. The button
	/// belongs to the regular planes group: on the VIP tab it is hidden and does nothing.
	/// </summary>
	public void OnClickPlaneButton() {
		if (!planeButtonText.gameObject.activeInHierarchy) {
			return;
		}
		SoundsManager.instance.PlayMenuButtonSound();
		ShopItem item = ShopHandler.instance.shopItems[currentIndex];

		if (item.unlocked) {
			ShopHandler.instance.SetShopItemToUse(item);
		} else if (MissionManager.instance.playerLevel >= item.unlocksAtLevel) {
			if (ScoreHandler.instance.specialPoints < item.price) {
				BuyPowerUps.instance.popupPanel.SetActive(true);
				BuyPowerUps.instance.shopItemContainer.SetActive(false);
			} else {
				item.Buy();
			}
		}
	}

	public void OnClickPlanesTab() {
		SoundsManager.instance.PlayMenuButtonSound();
		planesPanel.SetActive(true);
		powerUpsPanel.SetActive(false);
	}

	public void OnClickPowerUpsTab() {
		SoundsManager.instance.PlayMenuButtonSound();
		planesPanel.SetActive(false);
		powerUpsPanel.SetActive(true);
		BuyPowerUps.instance.SetPowerUpItems();
	}

	/// <summary>
	/// The coins button of the shop and of its not-enough-coins popup (which it closes): the coin
	/// shop, whose home button (CoinsGUI, Purchaser) comes back here.
	/// </summary>
	public void OnClickCoinsShop() {
		BuyPowerUps.instance.ClosePopupPanel();
		MainMenuGUI.instance.OnCoinsShopButtonClick("shop");
	}

	/// <summary>
	/// Opened from the pre-game screen, the shop goes back to it. Opened from the main menu, the
	/// multiplayer screen or a game-over screen, it goes to the main menu: a game-over screen pays
	/// its bonus again each time it is shown, and its exits have already cleared the round.
	/// </summary>
	public void OnBackButtonClick() {
		SoundsManager.instance.PlayMenuButtonSound();
		if (GameManager.instance.gameState == GameManager.GameState.pregame) {
			GameManager.instance.StartPreMissions();
		} else {
			GUIManager.instance.ShowMainMenuGUI();
		}
	}

	/// <summary>
	/// The daily trial's "use plane": while the trial runs, its plane flies the next round; the
	/// round is then started as the main menu's Play button does.
	/// </summary>
	public void OnClickPlayTrialPlane() {
		if (SaveManager.Instance.state.isTrial) {
			ShopHandler.instance.SetShopItemToUse(TrialPlane.instance.todayShopItem);
		}
		MainMenuGUI.instance.OnPlayButtonClick();
	}

	/// <summary>
	/// The holiday jet's "use plane", the same way once its video has been watched.
	/// </summary>
	public void OnClickPlayUSJetTrial() {
		if (SaveManager.Instance.state.isUSJetTrial) {
			ShopHandler.instance.SetShopItemToUse(USJetFreeTrial.instance.trialShopItem);
		}
		MainMenuGUI.instance.OnPlayButtonClick();
	}
}
