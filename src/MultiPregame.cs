/*
 * Runs the multiplayer pre-match screen. The player picks a bet, and the play button checks the
 * connection and coins before posting a match request to the game server. MatchRequest starts two
 * coroutines that race: a 30-second give-up timer and a response waiter, each able to stop the
 * other through the stored IEnumerator fields. A match response is parsed into
 * MatchRequestDetails, shown, and handed to MultiGameManager. After a three-second countdown the
 * bet is taken from the coins saved under SPECIALPOINTS and the game starts; coins, bet and ids
 * are reloaded every time the panel is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MultiPregame : MonoBehaviour {

	public Text titleText;
	public Text idText;
	public Text infoText;
	public Text betInstructionText;

	[Header("CoinsPopup")]
	public GameObject coinsPopup;
	public Text coinsPopupTitleText;
	public Text coinsPopupInfoText;
	public Text coinsPopupOkText;
	public Text coinsPopupBuyText;

	[Header("CheckConn")]
	public CheckNetConn checkNetConn;
	public GameObject connPopup;
	public Text connPopupTitleText;
	public Text connPopupInfoText;
	public Text connPopupOkText;

	[Header("BetScreen")]
	public Text playerIdText;
	/// <summary>
	/// Read from the SPECIALPOINTS PlayerPrefs key on each enable, and written back there only when
	/// a match actually starts.
	/// </summary>
	public int playerCoins;
	public Text playerCoinsText;
	public Text betTitleText;
	public Text betTitleText1;
	/// <summary>
	/// Only chooses which insufficient-coins message CheckConnection shows; whether play is allowed
	/// is decided against currentBetValue.
	/// </summary>
	public int minCoins;
	/// <summary>
	/// Stepped in 100s below 1000, in 1000s up to 10000 and in 10000s above that; OnEnable puts it
	/// back to 100.
	/// </summary>
	public int currentBetValue = 100;
	public Text betText;
	public Button decrementButton;
	public Button incrementButton;

	[Header("Matchmaking")]
	public GameObject checkPlayerGo;
	public Text checkPlayerText;
	public GameObject checkPlayerLoadingGo;
	public GameObject onMatchGo;
	public GameObject matchMakingGo;
	public Text matchStartsInText;
	public Text matchFoundText;
	public Text betValueText;
	public Sprite[] planeSprites;
	public Image playerPlaneImage;
	public Image oppPlaneImage;
	public GameObject[] playerPlaneExtras;
	public GameObject[] oppPlaneExtras;
	/// <summary>
	/// Handles to the running give-up timer and response waiter, kept so that each can be stopped
	/// by reference from the other coroutine or from the cancel button.
	/// </summary>
	IEnumerator cancleRequestCo;
	IEnumerator requestCo;

	[Header("MatchDetails")]
	public Text playerIdTextMD;
	public Text opponentIdText;
	public Text playerCountryText;
	public Text oppCountryText;
	public Image playerPicMD;
	public Image oppPic;
	/// <summary>
	/// Holds sec1 to sec60 from the match response in order, with index 0 holding sec1.
	/// </summary>
	public int[] oppSecsScore;

	public MultiGameManager multiGameManager;
	public MatchRequestDetails matchRequestDetails;

	void Start () {
		titleText.text = LocalizationManager.multiplayerTitleString;
		infoText.text = LocalizationManager.multiInfoString;
		betInstructionText.text = LocalizationManager.multiBetString;
	}

	/// <summary>
	/// SetIds runs before the id label is filled, so a newly generated id is shown instead of the
	/// placeholder.
	/// </summary>
	void OnEnable () {

		SetupIPhoneX();

		matchMakingGo.SetActive(false);

		SetIds();
		playerIdText.text = SaveManager.Instance.state.multiPlayerId;

		playerCoins = PlayerPrefs.GetInt("SPECIALPOINTS");
		playerCoinsText.text = playerCoins.ToString();

		betTitleText.text = LocalizationManager.betString;
		betTitleText1.text = LocalizationManager.betString;

		// Each opening starts the bet at its minimum of 100, so decrement starts disabled; the bet
		// label takes one color when the coins cover the bet and another when they don't.
		currentBetValue = 100;
		decrementButton.interactable = false;
		if (currentBetValue <= playerCoins) {
			betText.text = "<color=#323232FF>" + currentBetValue.ToString() + "</color>";
		} else {
			betText.text = "<color=#606060FF>" + currentBetValue.ToString() + "</color>";
		}

		GameManager.instance.gameState = GameManager.GameState.menu;
		connPopup.SetActive(false);
		coinsPopup.SetActive(false);
	}

	public void OnPlayButtonClick () {
		SoundsManager.instance.PlayMenuButtonSound();
		CheckConnection();
	}

	public void OnHomeButtonClick() {
		SoundsManager.instance.PlayMenuButtonSound();
		GUIManager.instance.ShowMainMenuGUI();
		this.gameObject.SetActive(false);
		connPopup.SetActive(false);
		coinsPopup.SetActive(false);
	}

	public void OnShopButtonClick() {
		SoundsManager.instance.PlayMenuButtonSound();
		GUIManager.instance.ShowShopGUI();
		BuyPowerUps.instance.SetPowerUpItems();
		this.gameObject.SetActive(false);
		connPopup.SetActive(false);
		coinsPopup.SetActive(false);
	}

	/// <summary>
	/// Leaves this panel for the coins shop, passing "multi" to MainMenuGUI, and starts the in-app
	/// purchase setup.
	/// </summary>
	public void OnCoinsPlusButtonClick () {
		this.gameObject.SetActive(false);
		coinsPopup.SetActive(false);
		MainMenuGUI.instance.OnCoinsShopButtonClick("multi");
		Purchaser.instance.InitIAP();
	}

	public void OnPopupClose() {
		SoundsManager.instance.PlayMenuButtonSound();
		connPopup.SetActive(false);
		coinsPopup.SetActive(false);
	}

	/// <summary>
	/// Checks the connection first, then the coins. With no connection the no-internet popup shows;
	/// if connected but the coins are below the bet, the coins popup shows; only when both checks
	/// pass does the matchmaking panel open and MatchRequest start.
	/// </summary>
	public void CheckConnection() {
		if (checkNetConn.isConnected) {
			connPopup.SetActive(false);
			coinsPopup.SetActive(false);

			if (playerCoins >= currentBetValue) {
				connPopup.SetActive(false);
				coinsPopup.SetActive(false);
				matchMakingGo.SetActive(true);
				StartCoroutine(MatchRequest());
			} else {
				
				coinsPopupTitleText.text = LocalizationManager.insufficientCoinsString;

				// Example: with minCoins 500 and 300 coins the popup says the minimum is required
				// with ": 500"; with 800 coins against a 1000 bet it shows the more-coins text.
				if (playerCoins < minCoins) {
					coinsPopupInfoText.text = LocalizationManager.minCoinsRequiredForMultiplayerString + ": " + minCoins;
				} else {
					coinsPopupInfoText.text = LocalizationManager.moreCoinsRequiredForMultiplayerString;
				}

				coinsPopupOkText.text = LocalizationManager.PopupOkString;
				coinsPopupBuyText.text = LocalizationManager.ShopFlaresBuyTextString;
				coinsPopup.SetActive(true);
			} 
		} else {
			connPopupTitleText.text = LocalizationManager.noInternetString;
			connPopupInfoText.text = LocalizationManager.noNetPopupInfoString;
			connPopupOkText.text = LocalizationManager.PopupOkString;
			connPopup.SetActive(true);
		}
	}

	/// <summary>
	/// Steps down by the band the value is in before the change: 1000 becomes 900, 2000 becomes
	/// 1000 and 20000 becomes 10000.
	/// </summary>
	public void OnClickDecrementBet() {

		if (currentBetValue <= 1000) {
			currentBetValue -= 100;
		} else if (currentBetValue > 1000 && currentBetValue <= 10000) {
			currentBetValue -= 1000;
		} else if (currentBetValue > 10000) {
			currentBetValue -= 10000;
		}

		// Decrement is disabled at exactly 100 and increment at exactly 100000, the two ends the
		// steps reach starting from 100.
		if (currentBetValue == 100) {
			decrementButton.interactable = false;
		} else if (currentBetValue >= 200) {
			decrementButton.interactable = true;
		}

		if (currentBetValue == 100000) {
			incrementButton.interactable = false;
		} else {
			incrementButton.interactable = true;
		}

		if (currentBetValue <= playerCoins) {
			betText.text = "<color=#323232FF>" + currentBetValue.ToString() + "</color>";
		} else {
			betText.text = "<color=#606060FF>" + currentBetValue.ToString() + "</color>";
		}
	}

	/// <summary>
	/// Steps up by the band the value is in before the change: 900 becomes 1000, 9000 becomes 10000
	/// and 10000 becomes 20000, so a step down followed by a step up returns to the same value.
	/// </summary>
	public void OnClickIncrementBet() {

		if (currentBetValue < 1000) {
			currentBetValue += 100;
		} else if (currentBetValue >= 1000 && currentBetValue < 10000) {
			currentBetValue += 1000;
		} else if (currentBetValue >= 10000) {
			currentBetValue += 10000;
		}

		if (currentBetValue == 100) {
			decrementButton.interactable = false;
		} else if (currentBetValue >= 200) {
			decrementButton.interactable = true;
		}

		if (currentBetValue == 100000) {
			incrementButton.interactable = false;
		} else {
			incrementButton.interactable = true;
		}

		if (currentBetValue <= playerCoins) {
			betText.text = "<color=#323232FF>" + currentBetValue.ToString() + "</color>";
		} else {
			betText.text = "<color=#606060FF>" + currentBetValue.ToString() + "</color>";
		}

	}

	/// <summary>
	/// Shows the searching state and posts the player name, platform, equipped plane id, bet and
	/// user id. It then starts the give-up timer and the response waiter, and its single yield
	/// returns right after both have started.
	/// </summary>
	IEnumerator MatchRequest () {

		checkPlayerGo.SetActive(true);
		checkPlayerText.text = LocalizationManager.checkingForPlayersString;
		checkPlayerLoadingGo.SetActive(true);
		this.onMatchGo.SetActive(false);

		WWWForm form = new WWWForm();
		form.AddField("playername", SaveManager.Instance.state.multiPlayerId);
		form.AddField("platform","android");
		form.AddField("planeid", ShopHandler.instance.shopItemToUse.GetComponent<ShopItemProperties>().planeId.ToString());
		form.AddField("betamount", currentBetValue.ToString());
		form.AddField("userid", SaveManager.Instance.state.multiSocialId);

		WWW www = new WWW("https://games.example/manvsmissiles/gamerequest.php", form);
		// Both fields are set before either coroutine starts, because each coroutine stops the
		// other through them.
		cancleRequestCo = CancleMatchRequest();
		requestCo = WaitForRequest(www);
		StartCoroutine(cancleRequestCo);
		StartCoroutine(requestCo);

		yield return null;
	}

	/// <summary>
	/// Stops every coroutine on this component, including the timer, the waiter and any countdown,
	/// and closes matchmaking; coins are untouched because they are only deducted at the end of
	/// MatchStartTimer.
	/// </summary>
	public void OnClickCancleRequest() {
		StopAllCoroutines();
		StopCoroutine(cancleRequestCo);
		StopCoroutine(requestCo);
		matchMakingGo.SetActive(false);
	}

	/// <summary>
	/// Give-up timer: after 30 seconds it stops the response waiter and closes matchmaking, unless
	/// a match, a failure or a cancel stopped it first.
	/// </summary>
	IEnumerator CancleMatchRequest () {
		yield return new WaitForSeconds(30f);
		StopCoroutine(requestCo);
		matchMakingGo.SetActive(false);
	}

	/// <summary>
	/// Waits for the response. A transport error, or a body of nullerror or nomatches, shows a
	/// message and closes the panel two seconds later through DisableMatchGo; any other body is
	/// treated as a match.
	/// </summary>
	IEnumerator WaitForRequest (WWW www) {
		yield return www;
		if (www.error == null) {
			Debug.Log ("Result: " + www.text);
			if (www.text == "nullerror") {
				checkPlayerText.text =LocalizationManager.errorTryAgainString;
				checkPlayerLoadingGo.SetActive(false);
				StartCoroutine(DisableMatchGo());
			} else if (www.text == "nomatches") {
				checkPlayerText.text = LocalizationManager.noMatchFoundString;
				checkPlayerLoadingGo.SetActive(false);
				StartCoroutine(DisableMatchGo());
			} else {
				// Stopping the give-up timer here keeps it from closing the panel during the match
				// countdown.
				StopCoroutine(cancleRequestCo);

				checkPlayerGo.SetActive(false);
				onMatchGo.SetActive(true);
				SetDetails(www);
			}
		} else {
			checkPlayerText.text = LocalizationManager.errorTryAgainString;
			checkPlayerLoadingGo.SetActive(false);
			StartCoroutine(DisableMatchGo());
		}
	}

	/// <summary>
	/// Parses the match body, fills the match-details panel, then hands the details and the score
	/// array to MultiGameManager before starting the countdown.
	/// </summary>
	void SetDetails (WWW www) {
		matchRequestDetails = new MatchRequestDetails ();
		// The first and last characters of the body are dropped before JSON parsing, so for
		// instance [{...}] becomes {...}; a body shorter than two characters makes Substring
		// throw.
		string details = www.text.Substring(1,www.text.Length-2);
		matchRequestDetails = JsonUtility.FromJson<MatchRequestDetails> (details);

		oppSecsScore = new int[] { matchRequestDetails.sec1, matchRequestDetails.sec2, matchRequestDetails.sec3, matchRequestDetails.sec4,matchRequestDetails.sec5,matchRequestDetails.sec6,matchRequestDetails.sec7,
			matchRequestDetails.sec8, matchRequestDetails.sec9, matchRequestDetails.sec10,matchRequestDetails.sec11,matchRequestDetails.sec12,matchRequestDetails.sec13,matchRequestDetails.sec14,
			matchRequestDetails.sec15, matchRequestDetails.sec16, matchRequestDetails.sec17,matchRequestDetails.sec18,matchRequestDetails.sec19,matchRequestDetails.sec20,matchRequestDetails.sec21,
			matchRequestDetails.sec22, matchRequestDetails.sec23, matchRequestDetails.sec24,matchRequestDetails.sec25,matchRequestDetails.sec26,matchRequestDetails.sec27,matchRequestDetails.sec28,
			matchRequestDetails.sec29, matchRequestDetails.sec30, matchRequestDetails.sec31,matchRequestDetails.sec32,matchRequestDetails.sec33,matchRequestDetails.sec34,matchRequestDetails.sec35,
			matchRequestDetails.sec36, matchRequestDetails.sec37, matchRequestDetails.sec38,matchRequestDetails.sec39,matchRequestDetails.sec40,matchRequestDetails.sec41,matchRequestDetails.sec42,
			matchRequestDetails.sec43, matchRequestDetails.sec44, matchRequestDetails.sec45,matchRequestDetails.sec46,matchRequestDetails.sec47,matchRequestDetails.sec48,matchRequestDetails.sec49,
			matchRequestDetails.sec50, matchRequestDetails.sec51, matchRequestDetails.sec52,matchRequestDetails.sec53,matchRequestDetails.sec54,matchRequestDetails.sec55,matchRequestDetails.sec56,
			matchRequestDetails.sec57, matchRequestDetails.sec58, matchRequestDetails.sec59,matchRequestDetails.sec60
		};

		betValueText.text = currentBetValue.ToString ();
		playerIdTextMD.text = SaveManager.Instance.state.multiPlayerId;
		opponentIdText.text = matchRequestDetails.opponentname;
		playerCountryText.text = matchRequestDetails.playercountrycode;
		oppCountryText.text = matchRequestDetails.opponentcountry;

		if (playerPicMD.sprite != null) {
			playerPicMD.sprite = MultiProfile.instance.playerPicSprite;
		}

		StartCoroutine(SetOppImage());

		// Both plane ids index planeSprites directly, so each must be below the array's length.
		oppPlaneImage.sprite = planeSprites [matchRequestDetails.opponentplaneid];
		playerPlaneImage.sprite = planeSprites [ShopHandler.instance.shopItemToUse.GetComponent<ShopItemProperties>().planeId];

		// The loop bound is playerPlaneExtras.Length for both arrays, so oppPlaneExtras must be at
		// least as long; every extra is cleared before at most one per side is switched back on.
		for (int i = 0; i < playerPlaneExtras.Length; i++) {
			playerPlaneExtras [i].SetActive(false);
			oppPlaneExtras [i].SetActive(false);
		}

		// Plane ids 13, 15 and 16 switch on the extra at index 0, 1 and 2 respectively; any other
		// id shows none.
		if (matchRequestDetails.opponentplaneid == 13) {
			oppPlaneExtras [0].SetActive (true);
		} else if (matchRequestDetails.opponentplaneid == 15) {
			oppPlaneExtras [1].SetActive (true);
		} else if (matchRequestDetails.opponentplaneid == 16) {
			oppPlaneExtras [2].SetActive (true);
		}

		if (ShopHandler.instance.shopItemToUse.GetComponent<ShopItemProperties>().planeId == 13) {
			playerPlaneExtras [0].SetActive (true);
		} else if (ShopHandler.instance.shopItemToUse.GetComponent<ShopItemProperties>().planeId == 15) {
			playerPlaneExtras [1].SetActive (true);
		} else if (ShopHandler.instance.shopItemToUse.GetComponent<ShopItemProperties>().planeId == 16) {
			playerPlaneExtras [2].SetActive (true);
		}

		// MultiGameManager receives these same objects, not copies, since both are reference
		// types.
		multiGameManager.MatchRequestDetails = matchRequestDetails;
		multiGameManager.oppSecsScore = oppSecsScore;

		StartCoroutine(MatchStartTimer());
	}

	/// <summary>
	/// An empty URL or a failed download leaves the opponent picture unchanged.
	/// </summary>
	IEnumerator SetOppImage () {
		if (matchRequestDetails.opponentprofilepic != "") {
			WWW imageRequest = new WWW (matchRequestDetails.opponentprofilepic);
			yield return imageRequest;
			if (imageRequest.error == null)
				oppPic.sprite = Sprite.Create (imageRequest.texture, new Rect (0, 0, imageRequest.texture.width, imageRequest.texture.height), new Vector2 (0.5f, 0.5f));
		}
	}

	IEnumerator DisableMatchGo () {
		// The request has ended, answered or failed, so its give-up timer stops and can't close a later request's panel.
		StopCoroutine(cancleRequestCo);
		yield return new WaitForSeconds (2f);
		matchMakingGo.SetActive(false);
	}

	/// <summary>
	/// Counts 3, 2, 1, 0 one second apart, and only then takes the bet from the coins, saves the
	/// result under SPECIALPOINTS and starts the game; deactivating this object or cancelling
	/// before the end stops the coroutine, so nothing is deducted.
	/// </summary>
	IEnumerator MatchStartTimer () {
		matchFoundText.text = LocalizationManager.matchFoundString;
		matchStartsInText.text = LocalizationManager.matchStartsInString + " 3";
		yield return new WaitForSeconds(1f);
		matchStartsInText.text = LocalizationManager.matchStartsInString + " 2";
		yield return new WaitForSeconds(1f);
		matchStartsInText.text = LocalizationManager.matchStartsInString + " 1";
		yield return new WaitForSeconds(1f);
		matchStartsInText.text = LocalizationManager.matchStartsInString + " 0";

		// Example: 2500 coins and a 1000 bet leave 1500 coins saved.
		playerCoins = playerCoins - currentBetValue;
		PlayerPrefs.SetInt("SPECIALPOINTS", playerCoins);
		playerCoinsText.text = playerCoins.ToString();

		GameManager.instance.StartGame(true, true);
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Moves the coin label to y -24 only when the screen is exactly 1125 by 2436 pixels; any other
	/// size keeps the layout position.
	/// </summary>
	void SetupIPhoneX () {
		if (Screen.width == 1125 && Screen.height == 2436) {
			Vector2 anchoredPosition = playerCoinsText.rectTransform.anchoredPosition;
			anchoredPosition.y = -24f;
			playerCoinsText.rectTransform.anchoredPosition = anchoredPosition;
		}
	}

	/// <summary>
	/// Replaces the placeholder name PlayerID with PLAYER plus a random number from 0 to 99999,
	/// such as PLAYER4821, and an empty social id with USERID plus such a number, saving after each
	/// change; ids that are already set are left alone.
	/// </summary>
	void SetIds () {
		if (SaveManager.Instance.state.multiPlayerId == "PlayerID") {
			SaveManager.Instance.state.multiPlayerId = "PLAYER" + UnityEngine.Random.Range (0, 100000).ToString();
			SaveManager.Instance.UpdateState();
		}
		if (SaveManager.Instance.state.multiSocialId == string.Empty) {
			SaveManager.Instance.state.multiSocialId = "USERID" + UnityEngine.Random.Range (0, 100000).ToString();
			SaveManager.Instance.UpdateState();
		}
	}

}

/// <summary>
/// This is the target of JsonUtility.FromJson in SetDetails; field names must match the JSON keys,
/// and any key missing from the response leaves its field at the default value.
/// </summary>
[System.Serializable]
public class MatchRequestDetails {
	public string gameid;
	public string opponentname;
	public string opponentcountry;
	public string opponentcountrycode;
	public string opponentprofilepic;
	public int opponentplaneid;
	public int missileshit;
	public int totaldeaths;
	public string playercountrycode;
	public int finalscore;
	/// <summary>
	/// sec1 to sec60 are copied in order into oppSecsScore.
	/// </summary>
	public int sec1;
	public int sec2;
	public int sec3;
	public int sec4;
	public int sec5;
	public int sec6;
	public int sec7;
	public int sec8;
	public int sec9;
	public int sec10;
	public int sec11;
	public int sec12;
	public int sec13;
	public int sec14;
	public int sec15;
	public int sec16;
	public int sec17;
	public int sec18;
	public int sec19;
	public int sec20;
	public int sec21;
	public int sec22;
	public int sec23;
	public int sec24;
	public int sec25;
	public int sec26;
	public int sec27;
	public int sec28;
	public int sec29;
	public int sec30;
	public int sec31;
	public int sec32;
	public int sec33;
	public int sec34;
	public int sec35;
	public int sec36;
	public int sec37;
	public int sec38;
	public int sec39;
	public int sec40;
	public int sec41;
	public int sec42;
	public int sec43;
	public int sec44;
	public int sec45;
	public int sec46;
	public int sec47;
	public int sec48;
	public int sec49;
	public int sec50;
	public int sec51;
	public int sec52;
	public int sec53;
	public int sec54;
	public int sec55;
	public int sec56;
	public int sec57;
	public int sec58;
	public int sec59;
	public int sec60;
}
