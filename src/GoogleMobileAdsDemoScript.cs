using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// The game's ad wrapper: rewarded videos (one more chance, the trial planes, free coins) and the
/// interstitial between rounds. Removing ads, by purchase or by VIP access, stops interstitials
/// only; rewarded videos are always the player's own choice.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour {

	public static GoogleMobileAdsDemoScript instance;

	public string rewardedPlacementId = "rewardedVideo";
	public string interstitialPlacementId = "video";
	/// <summary>
	/// Coins for the game-over screen's free-coins video (tip: "+15 Free Coins").
	/// </summary>
	public int freeCoinsReward = 15;

	private Button freeCoinsButton;
	private Text freeCoinsText;

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// The video that the one-more-chance screen or a trial offer asked for. The saved rewardAdId
	/// tells which trial (1 daily plane, 2 holiday jet); with the one-more-chance screen up, it is
	/// that screen's extra life.
	/// </summary>
	public void ShowRewardVideo() {
		ShowRewarded(HandleRewardVideoResult);
	}

	/// <summary>
	/// Shows a rewarded video when one is ready, its result going to onResult; false when none is.
	/// </summary>
	bool ShowRewarded(System.Action<ShowResult> onResult) {
		if (!Advertisement.IsReady(rewardedPlacementId)) {
			return false;
		}
		ShowOptions options = new ShowOptions();
		options.resultCallback = onResult;
		Advertisement.Show(rewardedPlacementId, options);
		return true;
	}

	void HandleRewardVideoResult(ShowResult result) {
		if (result != ShowResult.Finished) {
			return;
		}

		if (GUIManager.instance.oneMoreChanceGUI.isActiveAndEnabled) {
			GUIManager.instance.oneMoreChanceGUI.WatchVideoCompleted();
		} else if (SaveManager.Instance.state.rewardAdId == 1) {
			TrialPlane.instance.OnAdCompleted();
		} else if (SaveManager.Instance.state.rewardAdId == 2) {
			USJetFreeTrial.instance.OnAdCompleted();
		}
	}

	/// <summary>
	/// The game-over screen's free coins: after a watched video the coins are added and the button
	/// is spent until the next game over (GameOverGUI enables it again).
	/// </summary>
	public void GameOver(Button getCoinButton, Text coinsText) {
		freeCoinsButton = getCoinButton;
		freeCoinsText = coinsText;

		if (!ShowRewarded(HandleFreeCoinsResult)) {
			freeCoinsText.text = LocalizationManager.panelNoAdString;
		}
	}

	void HandleFreeCoinsResult(ShowResult result) {
		if (result != ShowResult.Finished) {
			return;
		}

		ScoreHandler.instance.increaseSpecialPoints(freeCoinsReward);
		freeCoinsButton.interactable = false;
		freeCoinsText.text = "+" + freeCoinsReward;
	}

	/// <summary>
	/// The interstitial at the end of a round, unless ads were removed or the player is VIP.
	/// </summary>
	public void GameOverI() {
		if (PlayerPrefs.GetString("AdsDisabled") == "true" || SaveManager.Instance.state.isVIPSub) {
			return;
		}
		if (Advertisement.IsReady(interstitialPlacementId)) {
			Advertisement.Show(interstitialPlacementId);
		}
	}
}
