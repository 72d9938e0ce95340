using UnityEngine;

/// <summary>
/// The game-over screen's banner for another of the publisher's games: a tap opens that game's
/// store page.
/// </summary>
public class GameAd : MonoBehaviour {

	public static GameAd instance;

	public string gameStoreUrl = "https://play.google.com/store/apps/details?id=OTHER_GAME_ID_PLACEHOLDER";

	void Awake() {
		instance = this;
	}

	public void OnClickGameAd() {
		SoundsManager.instance.PlayMenuButtonSound();
		Application.OpenURL(gameStoreUrl);
	}
}
