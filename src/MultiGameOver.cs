/*
 * Shows the result screen of a multiplayer match each time this object is enabled, and reports the
 * match to a server. OnEnable compares the local score kept by multiGameManager with the
 * opponent's final score from multiPregame's match request. It then pays out or not, fills the
 * player and opponent panels, and starts MatchSave. MatchSave reads the playerResult field that
 * OnEnable has just set and posts one form with the match totals and 60 per-second scores. The
 * four button handlers each hide this object and hand control to another menu.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using GooglePlayGames;

public class MultiGameOver : MonoBehaviour
{
    public Text playerCoinsText;
    public Text titleText;
    /// <summary>
    /// Indexed by outcome: entry 0 colours the title and player score on a loss and entry 1 on a
    /// win, so the array needs at least two entries.
    /// </summary>
    public Color[] titleTextColors;
    public Text betText;
    public Text betAmtText;
    public Image playerPlaneImage;
    public Image oppPlaneImage;
    /// <summary>
    /// Entries 0, 1 and 2 are switched on for plane ids 13, 15 and 16. OnEnable indexes
    /// oppPlaneExtras with this array's length, so that array must be at least as long.
    /// </summary>
    public GameObject[] playerPlaneExtras;
    public GameObject[] oppPlaneExtras;

    public Text playerIdText;
    public Text opponentIdText;
    public Text playerCountryText;
    public Text oppCountryText;
    public Image playerPic;
    public Image oppPic;
    public Text playerScoreText;
    public Text oppScoreText;
    public Text scoreText;
    public Text playerHitText;
    public Text oppHitText;
    public Text hitText;
    public Text playerDeathText;
    public Text oppDeathText;
    public Text deathText;

    public MultiPregame multiPregame;

    public MultiGameManager multiGameManager;

    /// <summary>
    /// Coin balance read from and written back to the SPECIALPOINTS player pref during OnEnable.
    /// </summary>
    int playerCoins;
    /// <summary>
    /// Either "won" or "lost". OnEnable sets it before MatchSave starts, and MatchSave sends it as
    /// the result field.
    /// </summary>
    string playerResult;

    public GoogleMobileAdsDemoScript gmads;

    void OnEnable()
    {
        // Runs before the early return, so the coin counter is positioned even when no match
        // result is shown.
        SetupIPhoneX();

        // An enable with no match request behind it (no match played): the screen keeps whatever it
        // showed last, no coins or wins change, and nothing is posted to the server.
        if (string.IsNullOrEmpty(multiPregame.matchRequestDetails.gameid))
        {
            return;
        }

        // The stored balance is the base; only a win changes it.
        playerCoins = PlayerPrefs.GetInt("SPECIALPOINTS");

        // A tie counts as a win because of >=, so a player score of 40 against an opponent's final
        // score of 40 takes this branch. With a bet of 50 and a stored balance of 200, the balance
        // becomes 300 and the bet line shows 100.
        if (multiGameManager.playerScore >= multiPregame.matchRequestDetails.finalscore)
        {
            playerCoins += (multiPregame.currentBetValue * 2);
            playerCoinsText.text = playerCoins.ToString();
            titleText.text = LocalizationManager.wonString;
            titleText.color = titleTextColors[1];
            betText.text = LocalizationManager.betWonString;
            betAmtText.text = (multiPregame.currentBetValue * 2).ToString();
            playerScoreText.color = titleTextColors[1];
            playerResult = "won";
            // The win total is saved before it is reported, so the leaderboard receives the
            // running count of wins rather than this match's score.
            SaveManager.Instance.state.multiWins++;
            SaveManager.Instance.UpdateState();

            //Leaderboard
            Leaderboard.instance.reportScore(SaveManager.Instance.state.multiWins);
        }
        else
        {
            // On a loss the stored balance is shown unchanged, and the bet amount shown is the
            // single bet, not doubled.
            playerCoinsText.text = playerCoins.ToString();
            titleText.text = LocalizationManager.lostString;
            titleText.color = titleTextColors[0];
            betText.text = LocalizationManager.betLostString;
            betAmtText.text = multiPregame.currentBetValue.ToString();
            playerScoreText.color = titleTextColors[0];
            playerResult = "lost";
        }

        // Written in both branches; after a loss this rewrites the same value.
        PlayerPrefs.SetInt("SPECIALPOINTS", playerCoins);

        // The player's side comes from the save state, profile and shop selection; the opponent's
        // side comes entirely from the match request.
        playerIdText.text = SaveManager.Instance.state.multiPlayerId;
        opponentIdText.text = multiPregame.matchRequestDetails.opponentname;
        playerCountryText.text = multiPregame.matchRequestDetails.playercountrycode;
        oppCountryText.text = multiPregame.matchRequestDetails.opponentcountry;
        playerPic.sprite = MultiProfile.instance.playerPicSprite;
        oppPic.sprite = multiPregame.oppPic.sprite;
        // Both plane ids index planeSprites directly, so each must fall within that array's
        // bounds.
        oppPlaneImage.sprite = multiPregame.planeSprites[multiPregame.matchRequestDetails.opponentplaneid];
        playerPlaneImage.sprite = multiPregame.planeSprites[ShopHandler.instance.shopItemToUse.GetComponent<ShopItemProperties>().planeId];

        // Every extra is hidden first so that one shown after an earlier match does not stay
        // visible; at most one per side is then switched back on.
        for (int i = 0; i < playerPlaneExtras.Length; i++)
        {
            playerPlaneExtras[i].SetActive(false);
            oppPlaneExtras[i].SetActive(false);
        }

        // Only plane ids 13, 15 and 16 have an extra; any other id leaves all of the opponent's
        // extras hidden.
        if (multiPregame.matchRequestDetails.opponentplaneid == 13)
        {
            oppPlaneExtras[0].SetActive(true);
        }
        else if (multiPregame.matchRequestDetails.opponentplaneid == 15)
        {
            oppPlaneExtras[1].SetActive(true);
        }
        else if (multiPregame.matchRequestDetails.opponentplaneid == 16)
        {
            oppPlaneExtras[2].SetActive(true);
        }

        // Same mapping for the player's selected plane: 13, 15 and 16 turn on entries 0, 1 and 2,
        // and any other id leaves them all hidden.
        if (ShopHandler.instance.shopItemToUse.GetComponent<ShopItemProperties>().planeId == 13)
        {
            playerPlaneExtras[0].SetActive(true);
        }
        else if (ShopHandler.instance.shopItemToUse.GetComponent<ShopItemProperties>().planeId == 15)
        {
            playerPlaneExtras[1].SetActive(true);
        }
        else if (ShopHandler.instance.shopItemToUse.GetComponent<ShopItemProperties>().planeId == 16)
        {
            playerPlaneExtras[2].SetActive(true);
        }

        // The player's figures come from multiGameManager and the opponent's from the match
        // request, so both panels show end-of-match values side by side.
        playerScoreText.text = multiGameManager.playerScore.ToString();
        oppScoreText.text = multiPregame.matchRequestDetails.finalscore.ToString();
        playerHitText.text = multiGameManager.playerMissilesHit.ToString();
        oppHitText.text = multiPregame.matchRequestDetails.missileshit.ToString();
        playerDeathText.text = multiGameManager.totalDeaths.ToString();
        oppDeathText.text = multiPregame.matchRequestDetails.totaldeaths.ToString();

        scoreText.text = LocalizationManager.ScoreString;
        hitText.text = LocalizationManager.hitString;
        deathText.text = LocalizationManager.deathString;

        // Started last so that playerResult is already set. It runs only while this object stays
        // active, because deactivating a GameObject stops its coroutines.
        StartCoroutine(MatchSave());
    }

    public void OnClickHome()
    {
        SoundsManager.instance.PlayMenuButtonSound();
        GUIManager.instance.ShowMainMenuGUI();
        // Hiding this object here also halts MatchSave if its request has not finished yet.
        this.gameObject.SetActive(false);
        gmads.GameOverI();
    }

    public void OnClickShop()
    {
        SoundsManager.instance.PlayMenuButtonSound();
        GUIManager.instance.ShowShopGUI();
        BuyPowerUps.instance.SetPowerUpItems();
        this.gameObject.SetActive(false);
        gmads.GameOverI();
    }

    public void OnClickPlay()
    {
        // The result screen is hidden before the play flow starts from the main menu.
        this.gameObject.SetActive(false);
        MainMenuGUI.instance.OnPlayButtonClick();
        gmads.GameOverI();
    }

    public void OnCoinsPlusButtonClick()
    {
        this.gameObject.SetActive(false);
        // Opens the coin shop with the "main" argument, then initializes in-app purchasing.
        MainMenuGUI.instance.OnCoinsShopButtonClick("main");
        Purchaser.instance.InitIAP();
    }

    void SetupIPhoneX()
    {
        // Only a screen of exactly 1125 by 2436 pixels moves the coin counter to y = -24; every
        // other size keeps the position set in the layout.
        if (Screen.width == 1125 && Screen.height == 2436)
        {
            Vector2 cPos = playerCoinsText.rectTransform.anchoredPosition;
            cPos.y = -24;
            playerCoinsText.rectTransform.anchoredPosition = cPos;
        }
    }

    /// <summary>
    /// Builds one form from the saved profile, the match request and multiGameManager's results,
    /// then posts it. The values are read when the coroutine starts, right after OnEnable has
    /// filled the screen.
    /// </summary>
    IEnumerator MatchSave()
    {
        string playername = SaveManager.Instance.state.multiPlayerId;
        string opponentplayername = multiPregame.matchRequestDetails.opponentname;
        string platform = "android";
        string profilepic = string.Empty;

        // The profile picture URL is requested from Play Games only when the player signed in
        // there; otherwise an empty string is sent.
        if (SaveManager.Instance.state.googleSignIn)
        {
            profilepic = PlayGamesPlatform.Instance.GetUserImageUrl();
        }
        else
        {
            profilepic = string.Empty;
        }

        // Guards against a null URL so that AddField always receives a string.
        if (profilepic == null)
        {
            profilepic = string.Empty;
        }

        // The plane sent is the currently selected shop item, the same one whose sprite the screen
        // shows.
        string planeid = ShopHandler.instance.shopItemToUse.GetComponent<ShopItemProperties>().planeId.ToString();
        string finalscore = multiGameManager.playerScore.ToString();
        string gameid = multiPregame.matchRequestDetails.gameid;
        string result = playerResult;
        string betamount = multiPregame.currentBetValue.ToString();
        string missileshit = multiGameManager.playerMissilesHit.ToString();
        string totaldeaths = multiGameManager.totalDeaths.ToString();
        string socialid = SaveManager.Instance.state.multiSocialId;
        // playerSecsScore must hold at least 60 entries. Index 0 goes into sec1, so each secN
        // holds index N-1.
        string sec1 = multiGameManager.playerSecsScore[0].ToString();
        string sec2 = multiGameManager.playerSecsScore[1].ToString();
        string sec3 = multiGameManager.playerSecsScore[2].ToString();
        string sec4 = multiGameManager.playerSecsScore[3].ToString();
        string sec5 = multiGameManager.playerSecsScore[4].ToString();
        string sec6 = multiGameManager.playerSecsScore[5].ToString();
        string sec7 = multiGameManager.playerSecsScore[6].ToString();
        string sec8 = multiGameManager.playerSecsScore[7].ToString();
        string sec9 = multiGameManager.playerSecsScore[8].ToString();
        string sec10 = multiGameManager.playerSecsScore[9].ToString();
        string sec11 = multiGameManager.playerSecsScore[10].ToString();
        string sec12 = multiGameManager.playerSecsScore[11].ToString();
        string sec13 = multiGameManager.playerSecsScore[12].ToString();
        string sec14 = multiGameManager.playerSecsScore[13].ToString();
        string sec15 = multiGameManager.playerSecsScore[14].ToString();
        string sec16 = multiGameManager.playerSecsScore[15].ToString();
        string sec17 = multiGameManager.playerSecsScore[16].ToString();
        string sec18 = multiGameManager.playerSecsScore[17].ToString();
        string sec19 = multiGameManager.playerSecsScore[18].ToString();
        string sec20 = multiGameManager.playerSecsScore[19].ToString();
        string sec21 = multiGameManager.playerSecsScore[20].ToString();
        string sec22 = multiGameManager.playerSecsScore[21].ToString();
        string sec23 = multiGameManager.playerSecsScore[22].ToString();
        string sec24 = multiGameManager.playerSecsScore[23].ToString();
        string sec25 = multiGameManager.playerSecsScore[24].ToString();
        string sec26 = multiGameManager.playerSecsScore[25].ToString();
        string sec27 = multiGameManager.playerSecsScore[26].ToString();
        string sec28 = multiGameManager.playerSecsScore[27].ToString();
        string sec29 = multiGameManager.playerSecsScore[28].ToString();
        string sec30 = multiGameManager.playerSecsScore[29].ToString();
        string sec31 = multiGameManager.playerSecsScore[30].ToString();
        string sec32 = multiGameManager.playerSecsScore[31].ToString();
        string sec33 = multiGameManager.playerSecsScore[32].ToString();
        string sec34 = multiGameManager.playerSecsScore[33].ToString();
        string sec35 = multiGameManager.playerSecsScore[34].ToString();
        string sec36 = multiGameManager.playerSecsScore[35].ToString();
        string sec37 = multiGameManager.playerSecsScore[36].ToString();
        string sec38 = multiGameManager.playerSecsScore[37].ToString();
        string sec39 = multiGameManager.playerSecsScore[38].ToString();
        string sec40 = multiGameManager.playerSecsScore[39].ToString();
        string sec41 = multiGameManager.playerSecsScore[40].ToString();
        string sec42 = multiGameManager.playerSecsScore[41].ToString();
        string sec43 = multiGameManager.playerSecsScore[42].ToString();
        string sec44 = multiGameManager.playerSecsScore[43].ToString();
        string sec45 = multiGameManager.playerSecsScore[44].ToString();
        string sec46 = multiGameManager.playerSecsScore[45].ToString();
        string sec47 = multiGameManager.playerSecsScore[46].ToString();
        string sec48 = multiGameManager.playerSecsScore[47].ToString();
        string sec49 = multiGameManager.playerSecsScore[48].ToString();
        string sec50 = multiGameManager.playerSecsScore[49].ToString();
        string sec51 = multiGameManager.playerSecsScore[50].ToString();
        string sec52 = multiGameManager.playerSecsScore[51].ToString();
        string sec53 = multiGameManager.playerSecsScore[52].ToString();
        string sec54 = multiGameManager.playerSecsScore[53].ToString();
        string sec55 = multiGameManager.playerSecsScore[54].ToString();
        string sec56 = multiGameManager.playerSecsScore[55].ToString();
        string sec57 = multiGameManager.playerSecsScore[56].ToString();
        string sec58 = multiGameManager.playerSecsScore[57].ToString();
        string sec59 = multiGameManager.playerSecsScore[58].ToString();
        string sec60 = multiGameManager.playerSecsScore[59].ToString();

        // Create a form object for sending match data to the server
        WWWForm form = new WWWForm();
        form.AddField("playername", playername);
        form.AddField("opponentplayername", opponentplayername);
        form.AddField("platform", platform);
        form.AddField("profilepic", profilepic);
        form.AddField("planeid", planeid);
        form.AddField("finalscore", finalscore);
        form.AddField("gameid", gameid);
        form.AddField("result", result);
        form.AddField("betamount", betamount);
        form.AddField("missileshit", missileshit);
        form.AddField("totaldeaths", totaldeaths);
        form.AddField("userid", socialid);
        // The even-numbered second fields are added before the odd-numbered ones. Each key names
        // the second, so "2sec" carries index 1 and "1sec" carries index 0.
        form.AddField("2sec", sec2);
        form.AddField("4sec", sec4);
        form.AddField("6sec", sec6);
        form.AddField("8sec", sec8);
        form.AddField("10sec", sec10);
        form.AddField("12sec", sec12);
        form.AddField("14sec", sec14);
        form.AddField("16sec", sec16);
        form.AddField("18sec", sec18);
        form.AddField("20sec", sec20);
        form.AddField("22sec", sec22);
        form.AddField("24sec", sec24);
        form.AddField("26sec", sec26);
        form.AddField("28sec", sec28);
        form.AddField("30sec", sec30);
        form.AddField("32sec", sec32);
        form.AddField("34sec", sec34);
        form.AddField("36sec", sec36);
        form.AddField("38sec", sec38);
        form.AddField("40sec", sec40);
        form.AddField("42sec", sec42);
        form.AddField("44sec", sec44);
        form.AddField("46sec", sec46);
        form.AddField("48sec", sec48);
        form.AddField("50sec", sec50);
        form.AddField("52sec", sec52);
        form.AddField("54sec", sec54);
        form.AddField("56sec", sec56);
        form.AddField("58sec", sec58);
        form.AddField("60sec", sec60);
        form.AddField("1sec", sec1);
        form.AddField("3sec", sec3);
        form.AddField("5sec", sec5);
        form.AddField("7sec", sec7);
        form.AddField("9sec", sec9);
        form.AddField("11sec", sec11);
        form.AddField("13sec", sec13);
        form.AddField("15sec", sec15);
        form.AddField("17sec", sec17);
        form.AddField("19sec", sec19);
        form.AddField("21sec", sec21);
        form.AddField("23sec", sec23);
        form.AddField("25sec", sec25);
        form.AddField("27sec", sec27);
        form.AddField("29sec", sec29);
        form.AddField("31sec", sec31);
        form.AddField("33sec", sec33);
        form.AddField("35sec", sec35);
        form.AddField("37sec", sec37);
        form.AddField("39sec", sec39);
        form.AddField("41sec", sec41);
        form.AddField("43sec", sec43);
        form.AddField("45sec", sec45);
        form.AddField("47sec", sec47);
        form.AddField("49sec", sec49);
        form.AddField("51sec", sec51);
        form.AddField("53sec", sec53);
        form.AddField("55sec", sec55);
        form.AddField("57sec", sec57);
        form.AddField("59sec", sec59);

        // Passing the form makes this a POST request; the yield makes the coroutine wait until the
        // request completes, after which it ends.
        WWW www = new WWW("https://www.gameserver.example/game/savegame.php", form);
        yield return www;
    }
}
