using UnityEngine;

/// <summary>
/// Sits on the container of the round's spawned items (missiles, coins, power-ups, bullets) and
/// clears them when a round starts or ends.
/// </summary>
public class ItemDestroyer : MonoBehaviour {

	public static ItemDestroyer instance;

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// Items are hidden at once, so none of them moves or touches the plane before the deferred
	/// destroy takes them away.
	/// </summary>
	public void ClearAllItems() {
		foreach (Transform item in transform) {
			item.gameObject.SetActive(false);
			Destroy(item.gameObject);
		}
	}
}
