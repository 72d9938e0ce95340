/*
 * Drives the score display for a two-player match. On enable it resets both scores and fills the
 * name and score labels, then starts two coroutines that tick once per second. The player
 * coroutine records the player's score into playerSecsScore each second. The opponent coroutine
 * replays oppSecsScore one entry per second and shows a plus or minus popup on each change.
 * AddPlayerScore applies local changes, and Update switches to the pregame screen when
 * CheckNetConn reports no connection during play.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class MultiGameManager : MonoBehaviour {

	public static MultiGameManager instance;
	public Text playerIdText;
	public Text oppIdText;
	public Text playerScoreText;
	public Text oppScoreText;
	public Text playerWrittenScoreText;
	public Text oppWrittenScoreText;
	public PlusScoreText playerPlusScoreText;
	public PlusScoreText oppPlusScoreText;

	public int playerScore;
	public int oppScore;
	public int playerMissilesHit;
	public int totalDeaths;

	public MatchRequestDetails MatchRequestDetails;

	/// <summary>
	/// Opponent score per elapsed second, read by OppScoring at oppScoreIndex.
	/// </summary>
	public int[] oppSecsScore;
	public int oppScoreIndex;

	public int[] playerSecsScore;
	public int playerScoreIndex;

	void Awake()
	{
		instance = this;
	}

	void OnEnable()
	{
		playerIdText.text = SaveManager.Instance.state.multiPlayerId;
		oppIdText.text = MatchRequestDetails.opponentname;
		playerScore = 0;
		oppScore = 0;
		playerMissilesHit = 0;
		totalDeaths = 0;
		playerScoreText.text = playerScore.ToString();
		oppScoreText.text = oppScore.ToString ();
		playerWrittenScoreText.text = LocalizationManager.ScoreString;
		oppWrittenScoreText.text = LocalizationManager.ScoreString;

		oppScoreIndex = 0;
		playerScoreIndex = 0;

		StartCoroutine (OppScoring (0));
		StartCoroutine (PlayerScoring (0));
	}

	void Update()
	{
		// Checked every frame, so it fires each frame while the flag is false and the state is
		// still game.
		if (CheckNetConn.instance.isConnected == false && GameManager.instance.gameState == GameManager.GameState.game) {
			MultiProfile.instance.OnLostConnection ();
			if (Plane.instance != null) {
				Destroy (Plane.instance.gameObject);
			}
			GameManager.instance.GetComponent<GUIManager> ().inGameGUI.gameObject.SetActive (false);
			GameManager.instance.GetComponent<GUIManager> ().multiPregame.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Each run waits one second, stores the current score at playerScoreIndex and starts a new
	/// copy of itself. It stops once the index passes 60, so slots 0 through 60 are written. The
	/// score argument is not read.
	/// </summary>
	IEnumerator PlayerScoring(int score)
	{
		yield return new WaitForSeconds (1f);

		playerSecsScore [playerScoreIndex] = playerScore;

		playerScoreIndex++;
		if (playerScoreIndex <= 60) {
			StartCoroutine (PlayerScoring (playerScore));
		}
	}

	/// <summary>
	/// score is the opponent's value for this second. With oppScore 10, a score of 15 shows "5" as
	/// a gain and a score of 7 shows "-3". The chain reads entries 1 to 59 and stops when
	/// oppScoreIndex reaches 60.
	/// </summary>
	IEnumerator OppScoring(int score)
	{
		yield return new WaitForSeconds (1f);
		if (oppScore != score) {
			
			if (score > oppScore) {
				oppPlusScoreText.Show ((score - oppScore).ToString (), true);
			}

			if (score < oppScore) {
				oppPlusScoreText.Show ("-" + (oppScore - score).ToString (), false);
			}


			oppScore = score;
		}

		oppScoreText.text = oppScore.ToString ();
		oppWrittenScoreText.text = LocalizationManager.ScoreString;

		oppScoreIndex++;
		if (oppScoreIndex < 60) {
			StartCoroutine (OppScoring (oppSecsScore[oppScoreIndex]));
		}
	}

	/// <summary>
	/// Negative values get their minus sign from ToString. The total is clamped at zero, so 3 plus
	/// -5 gives 0.
	/// </summary>
	public void AddPlayerScore(int value)
	{
		if (value > 0) {
			playerPlusScoreText.Show (value.ToString (), true);
		}

		if (value < 0) {
			playerPlusScoreText.Show (value.ToString (), false);
		}

		playerScore += value;
		if (playerScore < 0) {
			playerScore = 0;
		}
		playerScoreText.text = playerScore.ToString ();
		playerWrittenScoreText.text = LocalizationManager.ScoreString;
	}
}
