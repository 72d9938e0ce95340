using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game power buttons of the VIP planes: the shield plane shields itself, the booster plane
/// boosts and the shock-wave plane sends a shock wave, usesPerRound times a round each (the VIP
/// tab's "Start With 10 ...").
/// </summary>
public class InGameVipButtons : MonoBehaviour {

	public static InGameVipButtons instance;

	public Button shieldButton;
	public Button boosterButton;
	public Button shockwaveButton;
	public int usesPerRound = 10;

	int shieldUses;
	int boosterUses;
	int shockwaveUses;

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// The buttons belong to the round's HUD (which shows them): once it is hidden, at game over
	/// or in the menus, they go too.
	/// </summary>
	void Update() {
		bool shown = shieldButton.gameObject.activeSelf || boosterButton.gameObject.activeSelf || shockwaveButton.gameObject.activeSelf;
		if (shown && (InGameGUI.instance == null || !InGameGUI.instance.gameObject.activeInHierarchy)) {
			DisableAll();
		}
	}

	public void DisableAll() {
		shieldButton.gameObject.SetActive(false);
		boosterButton.gameObject.SetActive(false);
		shockwaveButton.gameObject.SetActive(false);
	}

	public void ShieldPlaneSelected() {
		shieldUses = Show(shieldButton);
	}

	public void BoosterPlaneSelected() {
		boosterUses = Show(boosterButton);
	}

	public void ShockwavePlaneSelected() {
		shockwaveUses = Show(shockwaveButton);
	}

	public void OnClickShield() {
		if (Use(shieldButton, ref shieldUses)) {
			Plane.instance.ActivateShield();
		}
	}

	public void OnClickBooster() {
		if (Use(boosterButton, ref boosterUses)) {
			Plane.instance.SpeedBooster();
		}
	}

	public void OnClickShockwave() {
		if (Use(shockwaveButton, ref shockwaveUses)) {
			Plane.instance.DestroyMissilesInRadiusOfPlane();
		}
	}

	int Show(Button button) {
		button.gameObject.SetActive(true);
		button.interactable = true;
		return usesPerRound;
	}

	bool Use(Button button, ref int uses) {
		if (uses <= 0 || !button.gameObject.activeSelf || Plane.instance == null
			|| GameManager.instance.gameState != GameManager.GameState.game) {
			return false;
		}
		SoundsManager.instance.PlayMenuButtonSound();
		uses--;
		button.interactable = uses > 0;
		return true;
	}
}
