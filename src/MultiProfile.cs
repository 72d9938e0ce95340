/*
 * Keeps a static reference to the active profile component and owns the lost-connection popup. It
 * also loads the signed-in player's Play Games picture into playerPicSprite, which the pre-match
 * screen reads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MultiProfile : MonoBehaviour {

	public static MultiProfile instance;
	public string playerPicUrl;
	public Sprite playerPicSprite;

	[Header("LostFocusPopup")]
	public GameObject lostPopup;
	public Text lostPopupTitleText;
	public Text lostPopupInfoText;
	public Text lostPopupOkText;

	/// <summary>
	/// Assigned in Awake so that other components' Start methods can already reach it.
	/// </summary>
	void Awake () {
		instance = this;
	}

	void Start () {
		// Reuses the OK handler at startup to hide the popup and fill its texts.
		OnClickLostPopupOk();
		SetProfileImage();
	}

	/// <summary>
	/// Does nothing unless the saved state records a Google sign-in.
	/// </summary>
	public void SetProfileImage () {
		if (SaveManager.Instance.state.googleSignIn == true) {
			StartCoroutine(SetImage());
		}
	}

	/// <summary>
	/// The Play Games image URL is downloaded and turned into a sprite; without a URL or when the
	/// download fails the sprite stays as it was.
	/// </summary>
	IEnumerator SetImage () {
		if (GooglePlayGames.PlayGamesPlatform.Instance.GetUserImageUrl() != null && GooglePlayGames.PlayGamesPlatform.Instance.GetUserImageUrl() != "") {
			WWW imageRequest = new WWW (GooglePlayGames.PlayGamesPlatform.Instance.GetUserImageUrl());
			yield return imageRequest;
			if (imageRequest.error == null)
				playerPicSprite = Sprite.Create (imageRequest.texture, new Rect (0,0,imageRequest.texture.width, imageRequest.texture.height), new Vector2(0.5f,0.5f));
		}
		yield return null;
	}

	/// <summary>
	/// Only shows the popup; its texts were already filled by OnClickLostPopupOk at startup.
	/// </summary>
	public void OnLostConnection() {
		lostPopup.SetActive(true);
	}

	public void OnClickLostPopupOk() {
		lostPopup.SetActive(false);
		lostPopupTitleText.text = LocalizationManager.lostPopupTitleString;
		lostPopupInfoText.text = LocalizationManager.lostPopupInfoString;
		lostPopupOkText.text = LocalizationManager.PopupOkString;
	}

}
