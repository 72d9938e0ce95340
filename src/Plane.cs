using UnityEngine;

/// <summary>
/// The player's plane in a round: the power-ups it carries (shield, boost, ammo, shock wave), what a
/// missile hit does to it, and the end of its round (crash or level up). PlaneController on the same
/// object flies it.
/// </summary>
public class Plane : MonoBehaviour {

	public static Plane instance;

	// Power-up durations in seconds; the shop's upgrades raise them and save them as "scount",
	// "bcount" and "acount", which a new plane reads back.
	public float InvulnerabilityBonusTime = 7f;
	public float SpeedIncreaseTimer = 7f;
	public float FireDurationTimer = 7f;

	public float shockWaveRadius = 6f;
	public float gameOverDelay = 1.5f;
	public float winDelay = 1f;
	// Multiplayer: a hit costs score and the plane flies on, shielded for a moment.
	public int multiDeathPenalty = 20;
	public float multiRespawnShieldTime = 2f;

	public GameObject shieldEffect;

	[HideInInspector]
	public bool isFiring;

	float shieldTimer;
	float boostTimer;
	float fireTimer;
	bool exploded;
	bool roundWon;

	void Awake() {
		instance = this;
		InvulnerabilityBonusTime = PlayerPrefs.GetInt("scount", (int)InvulnerabilityBonusTime);
		SpeedIncreaseTimer = PlayerPrefs.GetInt("bcount", (int)SpeedIncreaseTimer);
		FireDurationTimer = PlayerPrefs.GetInt("acount", (int)FireDurationTimer);
	}

	void Update() {
		shieldTimer -= Time.deltaTime;
		boostTimer -= Time.deltaTime;
		fireTimer -= Time.deltaTime;

		shieldEffect.SetActive(shieldTimer > 0);
		isFiring = fireTimer > 0 || SaveManager.Instance.state.shooterPlaneSelected;

		// A won round's plane leaves with the round; PlayerManager puts a fresh one in its place.
		if (roundWon && GameManager.instance.gameState != GameManager.GameState.game) {
			Destroy(gameObject);
		}
	}

	public bool IsBoosting {
		get { return boostTimer > 0; }
	}

	public void ActivateShield() {
		shieldTimer = InvulnerabilityBonusTime;
	}

	public void SpeedBooster() {
		boostTimer = SpeedIncreaseTimer;
	}

	public void FireBullets() {
		fireTimer = FireDurationTimer;
	}

	/// <summary>
	/// Shock wave: every missile within shockWaveRadius of the plane is destroyed.
	/// </summary>
	public void DestroyMissilesInRadiusOfPlane() {
		foreach (Missile missile in ItemDestroyer.instance.GetComponentsInChildren<Missile>()) {
			if (Vector3.Distance(missile.transform.position, transform.position) <= shockWaveRadius) {
				missile.DestroyedByPlayer(InGameGUI.instance.bonusTimeCollision);
			}
		}
	}

	/// <summary>
	/// A missile reached the plane. The shield (and a won round) keeps it safe; in multiplayer the
	/// hit is a death that costs score; otherwise the plane explodes.
	/// </summary>
	public void HitByMissile() {
		if (shieldTimer > 0 || roundWon || exploded) {
			return;
		}
		if (ModeSelector.instance.gameMode == GameMode.multiplayer) {
			MultiGameManager.instance.totalDeaths++;
			MultiGameManager.instance.AddPlayerScore(-multiDeathPenalty);
			ExplosionSpawner.instance.SpawnExplosion(transform.position);
			shieldTimer = multiRespawnShieldTime;
			return;
		}
		Explode();
	}

	/// <summary>
	/// The end of the plane's round: a crash, or the timer of time attack and multiplayer running
	/// out. Callers may repeat the call until the state leaves game; only the first one counts.
	/// </summary>
	public void Explode() {
		if (exploded) {
			return;
		}
		exploded = true;
		isFiring = false;
		ExplosionSpawner.instance.SpawnExplosion(transform.position);
		GameManager.instance.GameOver(gameOverDelay);
		Destroy(gameObject);
	}

	/// <summary>
	/// Level up chosen at the all-objectives prompt: the missiles are cleared and the round ends as
	/// a win. A plane that crashed just before the prompt showed has its game over under way already
	/// (a win too, as every objective is done), so it does not end the round a second time.
	/// </summary>
	public void ObjectiveCompleted() {
		if (exploded) {
			return;
		}
		roundWon = true;
		ItemDestroyer.instance.ClearAllItems();
		GameManager.instance.GameOverWin(winDelay);
	}
}
