using UnityEngine;

/// <summary>
/// A bullet of the plane's ammo power-up: flies straight and destroys the first missile it hits.
/// </summary>
public class Bullet : MonoBehaviour {

	public float speed = 20f;
	public float lifeTime = 1.5f;

	[HideInInspector]
	public Vector3 direction;

	bool spent;

	void Update() {
		if (GameManager.instance.gameState != GameManager.GameState.game) {
			return;
		}
		transform.position += direction * speed * Time.deltaTime;
		lifeTime -= Time.deltaTime;
		if (lifeTime <= 0) {
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter(Collider obj) {
		Missile missile = obj.GetComponent<Missile>();
		if (spent || missile == null || missile.destroyed) {
			return;
		}
		spent = true;
		missile.DestroyedByPlayer(InGameGUI.instance.bonusTimeBullets);
		Destroy(gameObject);
	}
}
