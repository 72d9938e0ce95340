/*
 * Keeps a static handle to the shop's Camera component, read in Awake, so other code can turn its
 * rendering on or off.
 */
using UnityEngine;

public class ShopCamera : MonoBehaviour {
	public static ShopCamera instance;
    public Camera currentCamera;

	void Awake(){
		instance = this;
        currentCamera = GetComponent<Camera>();
    }

	void Start(){
		
	}

	void Update(){
		
	}

	public void CameraActive(bool activated){
		if (activated) {
			currentCamera.enabled = true;
		} else {
            currentCamera.enabled = false;
        }
	}


}
