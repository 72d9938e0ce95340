using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Off-screen icons for the round's spawned items: while an item is outside the view around the
/// plane (the camera follows the plane), its icon sits at the screen edge in the item's direction.
/// An item's icon goes when the item is picked up or destroyed.
/// </summary>
public class FollowIcons : MonoBehaviour {

	public static FollowIcons instance;

	// Icon templates, one per SpawnInPlaneRadius.ObjectTypeSpawn (coin, missile, bonus).
	public GameObject coinIcon;
	public GameObject missileIcon;
	public GameObject bonusIcon;

	// Half the world area the camera shows around the plane, and the icons' distance from the edge.
	public float viewHalfWidth = 6f;
	public float viewHalfHeight = 10f;
	public float edgeOffset = 60f;

	// Each spawned item, and its icon at the same index.
	List<GameObject> items = new List<GameObject>();
	List<GameObject> icons = new List<GameObject>();

	void Awake() {
		instance = this;
	}

	public void AddElement(SpawnInPlaneRadius.ObjectTypeSpawn type, GameObject item) {
		GameObject template = type == SpawnInPlaneRadius.ObjectTypeSpawn.coin ? coinIcon
			: type == SpawnInPlaneRadius.ObjectTypeSpawn.missile ? missileIcon : bonusIcon;
		GameObject icon = Instantiate(template, transform);
		icon.SetActive(false);
		items.Add(item);
		icons.Add(icon);
	}

	public void RemoveElement(SpawnInPlaneRadius.ObjectTypeSpawn type, GameObject item) {
		int index = items.IndexOf(item);
		if (index >= 0) {
			RemoveAt(index);
		}
	}

	void RemoveAt(int index) {
		Destroy(icons[index]);
		items.RemoveAt(index);
		icons.RemoveAt(index);
	}

	void Update() {
		bool flying = GameManager.instance.gameState == GameManager.GameState.game && Plane.instance != null;
		for (int i = items.Count - 1; i >= 0; i--) {
			GameObject item = items[i];
			// Items cleared without a pick-up (a new round, despawned) lose their icon here.
			if (item == null || !item.activeInHierarchy) {
				RemoveAt(i);
			} else if (flying) {
				Place(icons[i], item.transform.position - Plane.instance.transform.position);
			} else {
				icons[i].SetActive(false);
			}
		}
	}

	void Place(GameObject icon, Vector3 offset) {
		bool onScreen = Mathf.Abs(offset.x) <= viewHalfWidth && Mathf.Abs(offset.z) <= viewHalfHeight;
		icon.SetActive(!onScreen);
		if (onScreen) {
			return;
		}
		// Scale the offset back onto the border of the view, then to screen pixels from the centre.
		float toEdge = Mathf.Min(viewHalfWidth / Mathf.Abs(offset.x), viewHalfHeight / Mathf.Abs(offset.z));
		icon.transform.localPosition = new Vector3(
			offset.x * toEdge / viewHalfWidth * (Screen.width / 2f - edgeOffset),
			offset.z * toEdge / viewHalfHeight * (Screen.height / 2f - edgeOffset), 0);
	}
}
