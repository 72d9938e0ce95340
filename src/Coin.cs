using UnityEngine;

/// <summary>
/// A coin of the round, collected by flying into it: coins to spend, score, the coin objective and,
/// in time attack, bonus seconds. In multiplayer it is match score only.
/// </summary>
public class Coin : MonoBehaviour {

	public int coinValue = 1;
	public int scoreValue = 10;
	public float bonusTime = 2f;

	bool collected;

	void OnTriggerEnter(Collider obj) {
		if (collected || obj.transform.tag != "Player" || GameManager.instance.gameState != GameManager.GameState.game) {
			return;
		}
		collected = true;

		if (ModeSelector.instance.gameMode != GameMode.multiplayer) {
			ScoreHandler.instance.increaseSpecialPoints(coinValue);
		}
		if (ModeSelector.instance.gameMode == GameMode.career) {
			MissionManager.instance.coinPointsCollected += coinValue;
		}
		PlayerManager.instance.AddRoundScore(scoreValue, bonusTime);
		SoundsManager.instance.PlayPerfectLandingSound();

		FollowIcons.instance.RemoveElement(SpawnInPlaneRadius.ObjectTypeSpawn.coin, gameObject);
		Destroy(gameObject);
	}
}
