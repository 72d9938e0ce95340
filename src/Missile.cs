using UnityEngine;

/// <summary>
/// A homing missile: flies forward and turns toward the plane, no faster than turnRate. Two
/// missiles that collide destroy each other for the player's credit; a missile that reaches the
/// plane hits it.
/// </summary>
public class Missile : MonoBehaviour {

	public float speed = 9f;
	public float turnRate = 100f;
	public int destroyScore = 10;
	public int collisionScore = 20;

	[HideInInspector]
	public bool destroyed;

	float heading;

	void Start() {
		if (Plane.instance != null) {
			heading = HeadingTo(Plane.instance.transform.position);
		}
	}

	void Update() {
		if (GameManager.instance.gameState != GameManager.GameState.game) {
			return;
		}
		// With the plane gone the missile keeps its course.
		if (Plane.instance != null) {
			heading = Mathf.MoveTowardsAngle(heading, HeadingTo(Plane.instance.transform.position), turnRate * Time.deltaTime);
		}
		transform.rotation = Quaternion.Euler(0, heading, 0);
		transform.position += new Vector3(Mathf.Sin(heading * Mathf.Deg2Rad), 0, Mathf.Cos(heading * Mathf.Deg2Rad)) * speed * Time.deltaTime;
	}

	float HeadingTo(Vector3 target) {
		Vector3 offset = target - transform.position;
		return Mathf.Atan2(offset.x, offset.z) * Mathf.Rad2Deg;
	}

	/// <summary>
	/// Both missiles of a collision get this call; the one with the lower id credits the pair, and
	/// each removes itself.
	/// </summary>
	void OnTriggerEnter(Collider obj) {
		if (destroyed || GameManager.instance.gameState != GameManager.GameState.game) {
			return;
		}
		Missile other = obj.GetComponent<Missile>();
		if (other != null) {
			if (GetInstanceID() < other.GetInstanceID()) {
				if (ModeSelector.instance.gameMode == GameMode.career) {
					MissionManager.instance.missilesDestroyedByCollidingIntoEachOther++;
				}
				Credit(2, collisionScore, InGameGUI.instance.bonusTimeCollision);
			}
			Remove();
		} else if (obj.transform.tag == "Player") {
			obj.GetComponent<Plane>().HitByMissile();
			Remove();
		}
	}

	/// <summary>
	/// Destroyed by the player's bullets, flares or shock wave.
	/// </summary>
	public void DestroyedByPlayer(float bonusSeconds) {
		if (destroyed) {
			return;
		}
		Credit(1, destroyScore, bonusSeconds);
		Remove();
	}

	void Credit(int missiles, int score, float bonusSeconds) {
		if (ModeSelector.instance.gameMode == GameMode.career) {
			MissionManager.instance.missilesDestroyed += missiles;
		}
		if (ModeSelector.instance.gameMode == GameMode.multiplayer) {
			MultiGameManager.instance.playerMissilesHit += missiles;
		}
		PlayerManager.instance.AddRoundScore(score, bonusSeconds);
	}

	void Remove() {
		destroyed = true;
		ExplosionSpawner.instance.SpawnExplosion(transform.position);
		FollowIcons.instance.RemoveElement(SpawnInPlaneRadius.ObjectTypeSpawn.missile, gameObject);
		Destroy(gameObject);
	}
}
