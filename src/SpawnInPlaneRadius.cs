using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns one kind of round item (coins, missiles or bonus power-ups) on a circle around the plane,
/// every spawnInterval seconds of a round while fewer than maxItems of its own are out. Items left
/// farther than despawnDistance behind are removed. Spawned items go under the ItemDestroyer's
/// container, and each gets an off-screen icon from FollowIcons.
/// </summary>
public class SpawnInPlaneRadius : MonoBehaviour {

	public enum ObjectTypeSpawn {coin, missile, bonus};

	public ObjectTypeSpawn objectType;
	public GameObject[] prefabs;
	public float radius = 12f;
	public float spawnInterval = 3f;
	public int maxItems = 5;
	public float despawnDistance = 30f;

	List<GameObject> spawned = new List<GameObject>();
	float spawnTimer;

	void Update() {
		if (GameManager.instance.gameState != GameManager.GameState.game || Plane.instance == null) {
			return;
		}

		Vector3 planePosition = Plane.instance.transform.position;
		for (int i = spawned.Count - 1; i >= 0; i--) {
			if (spawned[i] == null) {
				spawned.RemoveAt(i);
			} else if (Vector3.Distance(spawned[i].transform.position, planePosition) > despawnDistance) {
				FollowIcons.instance.RemoveElement(objectType, spawned[i]);
				Destroy(spawned[i]);
				spawned.RemoveAt(i);
			}
		}

		spawnTimer += Time.deltaTime;
		if (spawnTimer >= spawnInterval) {
			spawnTimer = 0;
			if (spawned.Count < maxItems) {
				CallSpawnItem(Random.Range(0, prefabs.Length));
			}
		}
	}

	/// <summary>
	/// Spawns prefabs[index] now, at a random point of the circle around the plane.
	/// </summary>
	public void CallSpawnItem(int index) {
		float angle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
		Vector3 position = Plane.instance.transform.position + new Vector3(Mathf.Sin(angle), 0, Mathf.Cos(angle)) * radius;
		GameObject item = Instantiate(prefabs[index], position, Quaternion.identity, ItemDestroyer.instance.transform);
		item.SetActive(true);
		spawned.Add(item);
		FollowIcons.instance.AddElement(objectType, item);
	}
}
