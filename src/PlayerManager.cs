using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Spawns the player's plane (a plane is there whenever no round is being flown, for the menus and
/// the next round), the flares, the plane's bullets, and the score a round earns.
/// </summary>
public class PlayerManager : MonoBehaviour {

	public static PlayerManager instance;

	public GameObject planePrefab;
	public Vector3 spawnPosition = Vector3.zero;

	[Header("Flares")]
	public int flaresCount;
	public int maxFlaresPerGame = 5;
	public Button FlareButton;
	public Button FlareButtonNC;
	public Text flareCountText;
	public Text flareCountTextNC;

	[Header("Bullets")]
	public GameObject bulletPrefab;

	[Header("Time attack")]
	public float plusTimeShowTime = 1f;

	int flaresUsed;
	float fireCooldown;
	float plusTimeHideAt;

	void Awake() {
		instance = this;
	}

	void Update() {
		// After a round the fresh plane comes with a clear field, so nothing left over is met in the menus.
		if (Plane.instance == null && GameManager.instance.gameState != GameManager.GameState.game) {
			ItemDestroyer.instance.ClearAllItems();
			SpawnNewPlane();
		}

		// The F key works as the flare buttons do while they are shown.
		if (GameManager.instance.gameState == GameManager.GameState.game && Input.GetKeyDown(KeyCode.F) && FlareButton.gameObject.activeSelf) {
			DeployFlares();
		}

		if (plusTimeHideAt > 0 && Time.time >= plusTimeHideAt) {
			plusTimeHideAt = 0;
			InGameGUI.instance.plusTimeText.text = string.Empty;
		}
	}

	public void SpawnNewPlane() {
		GameObject plane = Instantiate(planePrefab, spawnPosition, Quaternion.identity);
		plane.SetActive(true);
		flaresUsed = 0;
		fireCooldown = 0;
	}

	/// <summary>
	/// The flare plane flies with its own flares (SaveState.planeFlareCount), not the bought ones.
	/// </summary>
	public void SetupFlaresPlayerPrefs() {
		flaresCount = SaveManager.Instance.state.planeFlareCount;
		flareCountText.text = flaresCount.ToString();
		flareCountTextNC.text = flaresCount.ToString();
		FlareButton.interactable = true;
		FlareButtonNC.interactable = true;
	}

	/// <summary>
	/// One flare destroys every chasing missile. At most maxFlaresPerGame a game; the count left is
	/// saved ("fcount", or the flare plane's own count).
	/// </summary>
	public void DeployFlares() {
		if (flaresCount <= 0 || flaresUsed >= maxFlaresPerGame || GameManager.instance.gameState != GameManager.GameState.game) {
			return;
		}
		flaresCount--;
		flaresUsed++;
		if (SaveManager.Instance.state.flarePlaneSelected) {
			SaveManager.Instance.state.planeFlareCount = flaresCount;
			SaveManager.Instance.UpdateState();
		} else {
			PlayerPrefs.SetInt("fcount", flaresCount);
			PlayerPrefs.Save();
		}
		flareCountText.text = flaresCount.ToString();
		flareCountTextNC.text = flaresCount.ToString();
		if (flaresCount == 0 || flaresUsed >= maxFlaresPerGame) {
			FlareButton.interactable = false;
			FlareButtonNC.interactable = false;
		}

		foreach (Missile missile in ItemDestroyer.instance.GetComponentsInChildren<Missile>()) {
			if (missile.destroyed) {
				continue;
			}
			if (ModeSelector.instance.gameMode == GameMode.career) {
				MissionManager.instance.missilesDestroyByFlares++;
			}
			missile.DestroyedByPlayer(InGameGUI.instance.bonusTimeFlares);
		}
	}

	/// <summary>
	/// Called every frame while the plane fires: one bullet per fire-rate interval of the chosen
	/// plane, aimed at the nearest missile (straight ahead when there is none).
	/// </summary>
	public void SpawnPlayerBullets() {
		fireCooldown -= Time.deltaTime;
		if (fireCooldown > 0) {
			return;
		}
		fireCooldown = ShopHandler.instance.shopItemToUse.GetComponent<ShopItemProperties>().fireRate;

		Vector3 position = Plane.instance.transform.position;
		Vector3 direction = PlaneController.instance.Direction;
		float nearest = Mathf.Infinity;
		foreach (Missile missile in ItemDestroyer.instance.GetComponentsInChildren<Missile>()) {
			float distance = Vector3.Distance(missile.transform.position, position);
			if (!missile.destroyed && distance < nearest) {
				nearest = distance;
				direction = (missile.transform.position - position).normalized;
			}
		}

		GameObject bullet = Instantiate(bulletPrefab, position, Quaternion.identity, ItemDestroyer.instance.transform);
		bullet.SetActive(true);
		bullet.GetComponent<Bullet>().direction = direction;
	}

	/// <summary>
	/// Score earned in a round: the match score in multiplayer; otherwise the round's score with its
	/// "+N" notice, and in time attack the bonus seconds.
	/// </summary>
	public void AddRoundScore(int score, float bonusSeconds) {
		if (ModeSelector.instance.gameMode == GameMode.multiplayer) {
			MultiGameManager.instance.AddPlayerScore(score);
			return;
		}
		ScoreHandler.instance.increaseScore(score);
		InGameGUI.instance.plusText.GetComponent<Plus10Text>().Show(score.ToString());

		if (ModeSelector.instance.gameMode == GameMode.timeattack && bonusSeconds > 0) {
			InGameGUI.instance.timeAttackTimer += bonusSeconds;
			InGameGUI.instance.plusTimeText.text = "+" + bonusSeconds.ToString() + "s";
			plusTimeHideAt = Time.time + plusTimeShowTime;
		}
	}
}
