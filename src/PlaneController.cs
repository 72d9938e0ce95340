using UnityEngine;

/// <summary>
/// Flies the plane during a round: always forward, turning with the steering input. Speed and
/// steering power come from the plane chosen in the shop. The plane moves over the X-Z ground,
/// which the camera looks down on.
/// </summary>
public class PlaneController : MonoBehaviour {

	public static PlaneController instance;

	public float speed = 4f;
	public float boostMultiplier = 2f;
	public SpriteRenderer planeSprite;

	float heading;
	Plane plane;

	void Awake() {
		instance = this;
		plane = GetComponent<Plane>();
		heading = transform.eulerAngles.y;
	}

	void Update() {
		ShopItemProperties properties = ShopHandler.instance.shopItemToUse.GetComponent<ShopItemProperties>();
		planeSprite.sprite = properties.spriteImage;

		if (GameManager.instance.gameState != GameManager.GameState.game) {
			return;
		}

		heading += Input.GetAxis("Horizontal") * properties.steeringPower * Time.deltaTime;
		transform.rotation = Quaternion.Euler(0, heading, 0);

		float currentSpeed = speed * properties.SpeedMultiplier;
		if (plane.IsBoosting) {
			currentSpeed *= boostMultiplier;
		}
		transform.position += Direction * currentSpeed * Time.deltaTime;
	}

	/// <summary>
	/// The unit vector the plane flies along.
	/// </summary>
	public Vector3 Direction {
		get { return new Vector3(Mathf.Sin(heading * Mathf.Deg2Rad), 0, Mathf.Cos(heading * Mathf.Deg2Rad)); }
	}
}
