using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// The in-game power buttons of the VIP planes: the shield plane shields itself, the booster plane
/// boosts and the shock-wave plane sends a shock wave, each again after cooldown seconds.
/// </summary>
public class InGameVipButtons : MonoBehaviour {

	public static InGameVipButtons instance;

	public Button shieldButton;
	public Button boosterButton;
	public Button shockwaveButton;
	public float cooldown = 15f;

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
		StopAllCoroutines();
		shieldButton.gameObject.SetActive(false);
		boosterButton.gameObject.SetActive(false);
		shockwaveButton.gameObject.SetActive(false);
	}

	public void ShieldPlaneSelected() {
		Show(shieldButton);
	}

	public void BoosterPlaneSelected() {
		Show(boosterButton);
	}

	public void ShockwavePlaneSelected() {
		Show(shockwaveButton);
	}

	public void OnClickShield() {
		if (Use(shieldButton)) {
			Plane.instance.ActivateShield();
		}
	}

	public void OnClickBooster() {
		if (Use(boosterButton)) {
			Plane.instance.SpeedBooster();
		}
	}

	public void OnClickShockwave() {
		if (Use(shockwaveButton)) {
			Plane.instance.DestroyMissilesInRadiusOfPlane();
		}
	}

	void Show(Button button) {
		button.gameObject.SetActive(true);
		button.interactable = true;
	}

	bool Use(Button button) {
		if (!button.interactable || !button.gameObject.activeSelf || Plane.instance == null
			|| GameManager.instance.gameState != GameManager.GameState.game) {
			return false;
		}
		SoundsManager.instance.PlayMenuButtonSound();
		StartCoroutine(Cooldown(button));
		return true;
	}

	IEnumerator Cooldown(Button button) {
		button.interactable = false;
		yield return new WaitForSeconds(cooldown);
		button.interactable = true;
	}
}
