using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

// Multiplayer against the server stand-in, and the network utilities.
public class MultiplayerTests : GameTest
{
    // A start of the game whose fixed addresses reach the given port (the server stand-in, or a
    // closed port for "no connection").
    void LaunchAgainst(int port, int coins)
    {
        PlayerPrefs.SetInt("SPECIALPOINTS", coins);
        PlayerPrefs.Save();
        Launch(port);
    }

    // Another player's game, as their result post stores it: every second at secScore.
    static void PostOtherGame(RunningGameServer server, int finalScore, int secScore)
    {
        var form = new Dictionary<string, string> { ["playername"] = "OTHER", ["userid"] = "U1", ["planeid"] = "13",
            ["finalscore"] = finalScore.ToString(), ["result"] = "won", ["betamount"] = "100", ["missileshit"] = "3", ["totaldeaths"] = "1" };
        for (int s = 1; s <= 60; s++) form[s + "sec"] = secScore.ToString();
        server.Store.Save(form, IPAddress.Loopback);
    }

    // The server stand-in holding another player's game, and a start of the game against it.
    RunningGameServer ServerWithGame(int finalScore, int secScore, int coins)
    {
        RunningGameServer server = GameServerHost.Start(0, null);
        PostOtherGame(server, finalScore, secScore);
        LaunchAgainst(server.Port, coins);
        return server;
    }

    static MultiPregame Pregame => GUIManager.instance.multiPregame;
    static MultiGameManager Match => GUIManager.instance.multiGameOver.multiGameManager;

    static void OpenPregame() => Play("tap SnapScroll.GoToPage 1", "tap MainMenuGUI.OnPlayButtonClick");

    // Pre-game screen, match found against a game posted earlier, 3-2-1, bet taken, live
    // opponent score, game over won (a tie counts), coins x2, wins + 1, result posted.
    [Fact]
    public void MatchAgainstPostedGameEndsOnGameOverAndPostsResult()
    {
        using RunningGameServer server = ServerWithGame(0, 20, 1000);
        UnityEngine.Random.InitState(7);

        OpenPregame();
        string id = SaveManager.Instance.state.multiPlayerId;
        Assert.StartsWith("PLAYER", id);
        Assert.Equal(id, Pregame.playerIdText.text);
        Assert.Equal("1000", Pregame.playerCoinsText.text);
        Play("tap MultiPregame.OnClickIncrementBet", "tap MultiPregame.OnPlayButtonClick");
        Assert.Equal("OTHER", Pregame.opponentIdText.text);
        Assert.Equal("LAN", Pregame.playerCountryText.text);
        Assert.Equal("200", Pregame.betValueText.text);
        Assert.Same(Pregame.planeSprites[13], Pregame.oppPlaneImage.sprite);
        Assert.True(Pregame.oppPlaneExtras[0].activeSelf);
        Assert.EndsWith(" 3", Pregame.matchStartsInText.text);
        Assert.Equal(1000, PlayerPrefs.GetInt("SPECIALPOINTS"));

        Play("wait 3.1");
        Assert.NotNull(Active<InGameGUI>());
        Assert.Equal(800, PlayerPrefs.GetInt("SPECIALPOINTS"));
        Play("wait 2");
        Assert.Equal("OTHER", Match.oppIdText.text);
        Assert.Equal("20", Match.oppScoreText.text);
        Assert.Equal("+20", Match.oppPlusScoreText.text.text);   // PlusScoreText, fading out
        Assert.InRange(Match.oppPlusScoreText.text.color.a, 0.01f, 0.99f);

        Play("wait 62");
        MultiGameOver over = Active<MultiGameOver>();
        Assert.NotNull(over);
        Assert.Equal(LocalizationManager.wonString, over.titleText.text);
        Assert.Equal("400", over.betAmtText.text);
        Assert.Equal(1200, PlayerPrefs.GetInt("SPECIALPOINTS"));
        Assert.Equal(1, SaveManager.Instance.state.multiWins);
        StoredGame posted = server.Store.Games.Last();
        Assert.Equal(2, server.Store.Games.Count);
        Assert.Equal(id, posted.PlayerName);
        Assert.Equal(("OTHER", "1", "won", 200), (posted.OpponentPlayerName, posted.PlayedAgainstGameId, posted.Result, posted.BetAmount));
        Assert.Equal(Match.playerScore, posted.FinalScore);
    }

    // No server: the no-connection popup; with the server but too few coins: the coins popup.
    [Fact]
    public void PlayShowsNoConnectionThenTooFewCoinsPopups()
    {
        LaunchAgainst(ClosedPort(), 1000);
        OpenPregame();
        Play("tap MultiPregame.OnPlayButtonClick");
        Assert.True(Pregame.connPopup.activeSelf);
        Assert.Equal(LocalizationManager.noInternetString, Pregame.connPopupTitleText.text);
        Assert.False(Pregame.matchMakingGo.activeSelf);

        using RunningGameServer server = GameServerHost.Start(0, null);
        LaunchAgainst(server.Port, 50);
        OpenPregame();
        Play("tap MultiPregame.OnPlayButtonClick");
        Assert.True(Pregame.coinsPopup.activeSelf);
        Assert.EndsWith(": 100", Pregame.coinsPopupInfoText.text);
        Play("tap MultiPregame.OnPopupClose");
        PlayerPrefs.SetInt("SPECIALPOINTS", 150);
        Play("tap MultiPregame.OnHomeButtonClick");
        OpenPregame();
        Play("tap MultiPregame.OnClickIncrementBet", "tap MultiPregame.OnPlayButtonClick");
        Assert.Equal(LocalizationManager.moreCoinsRequiredForMultiplayerString, Pregame.coinsPopupInfoText.text);
        Assert.Empty(server.Store.Games);
    }

    // The match request's replies: "nomatches", "nullerror" (no player name), a failed request;
    // each shows its text and the panel closes after 2 s with no coins taken.
    [Fact]
    public void MatchRequestRepliesNoMatchErrorAndFailure()
    {
        RunningGameServer server = GameServerHost.Start(0, null);
        LaunchAgainst(server.Port, 500);
        OpenPregame();
        Play("tap MultiPregame.OnPlayButtonClick");
        Assert.Equal(LocalizationManager.noMatchFoundString, Pregame.checkPlayerText.text);
        Assert.False(Pregame.onMatchGo.activeSelf);
        Play("wait 2.1");
        Assert.False(Pregame.matchMakingGo.activeSelf);

        // A retry near the end of the first request's 30 s: a match, and its panel stays up.
        PostOtherGame(server, 10, 10);
        Play("wait 26", "tap MultiPregame.OnPlayButtonClick", "wait 2");
        Assert.True(Pregame.matchMakingGo.activeSelf && Pregame.onMatchGo.activeSelf);
        Play("tap MultiPregame.OnClickCancleRequest");

        SaveManager.Instance.state.multiPlayerId = "";
        Play("tap MultiPregame.OnPlayButtonClick");
        Assert.Equal(LocalizationManager.errorTryAgainString, Pregame.checkPlayerText.text);

        SaveManager.Instance.state.multiPlayerId = "PLAYER1";
        server.Dispose();
        Play("wait 2.1", "tap MultiPregame.OnPlayButtonClick");
        Assert.Equal(LocalizationManager.errorTryAgainString, Pregame.checkPlayerText.text);
        Assert.False(Pregame.checkPlayerLoadingGo.activeSelf);
        Play("wait 2.1");
        Assert.False(Pregame.matchMakingGo.activeSelf);
        Assert.Equal(500, PlayerPrefs.GetInt("SPECIALPOINTS"));
    }

    // The exit button needs a second tap within the 3 s warning; leaving shows the
    // lost-connection popup on the pre-game screen, the bet is gone and nothing is posted.
    [Fact]
    public void ExitNeedsTwoTapsAndShowsLostConnectionPopup()
    {
        using RunningGameServer server = ServerWithGame(30, 5, 300);
        OpenPregame();
        Play("tap MultiPregame.OnPlayButtonClick", "wait 4", "tap InGameGUI.OnClickExitButton");
        InGameGUI hud = Active<InGameGUI>();
        Assert.NotNull(hud);
        Assert.True(hud.quitWarningText.gameObject.activeSelf);
        Play("wait 3.1", "tap InGameGUI.OnClickExitButton");
        Assert.NotNull(Active<InGameGUI>());
        Play("wait 1", "tap InGameGUI.OnClickExitButton");
        Assert.Null(Active<InGameGUI>());
        Assert.NotNull(Active<MultiPregame>());
        Assert.True(MultiProfile.instance.lostPopup.activeSelf);
        Assert.Equal(LocalizationManager.lostPopupTitleString, MultiProfile.instance.lostPopupTitleText.text);
        Assert.Equal("200", Pregame.playerCoinsText.text);
        Play("tap MultiProfile.OnClickLostPopupOk", "wait 62");
        Assert.False(MultiProfile.instance.lostPopup.activeSelf);
        Assert.Single(server.Store.Games);
    }

    // Bet steps: 100s to 1000, 1000s to 10000, 10000s to the 100000 limit and back; the buttons
    // stop at the limits; a bet above the coins is drawn grey.
    [Fact]
    public void BetStepsAndLimits()
    {
        PlayerPrefs.SetInt("SPECIALPOINTS", 250);
        OpenPregame();
        Assert.False(Pregame.decrementButton.interactable);
        var up = new List<int>();
        while (Pregame.incrementButton.interactable) {
            Play("tap MultiPregame.OnClickIncrementBet");
            up.Add(Pregame.currentBetValue);
            if (Pregame.currentBetValue == 300) Assert.Contains("#606060FF>300", Pregame.betText.text);
            if (Pregame.currentBetValue == 200) Assert.Contains("#323232FF>200", Pregame.betText.text);
        }
        Assert.Equal(Enumerable.Range(2, 9).Select(i => i * 100).Concat(Enumerable.Range(2, 9).Select(i => i * 1000))
            .Concat(Enumerable.Range(2, 9).Select(i => i * 10000)), up);
        Assert.True(Pregame.decrementButton.interactable);
        var down = new List<int>();
        while (Pregame.decrementButton.interactable) {
            Play("tap MultiPregame.OnClickDecrementBet");
            down.Add(Pregame.currentBetValue);
        }
        Assert.Equal(up.Take(up.Count - 1).Reverse().Append(100), down);
        Assert.True(Pregame.incrementButton.interactable);
    }

    // The player's match score: a coin +10, two missiles colliding +20 and 2 hits, a missile
    // reaching the plane a death and -20, never below zero.
    [Fact]
    public void MatchScoreFromCoinsMissilesAndDeathsNeverBelowZero()
    {
        using RunningGameServer server = ServerWithGame(30, 5, 300);
        UnityEngine.Random.InitState(3);
        OpenPregame();
        Play("tap MultiPregame.OnPlayButtonClick", "wait 3.1");
        foreach (Missile m in ItemDestroyer.instance.GetComponentsInChildren<Missile>()) UnityEngine.Object.Destroy(m.gameObject);
        Vector3 plane = Plane.instance.transform.position;
        void Put(GameObject prefab, Vector3 at) =>
            UnityEngine.Object.Instantiate(prefab, at, Quaternion.identity, ItemDestroyer.instance.transform).SetActive(true);

        Put(SpawnerManager.instance.coinspawner.prefabs[0], plane);
        Play("wait 0.05");
        Assert.Equal(10, Match.playerScore);
        Put(SpawnerManager.instance.missilespawner.prefabs[0], plane + new Vector3(8, 0, 0));
        Put(SpawnerManager.instance.missilespawner.prefabs[0], plane + new Vector3(8, 0, 0.1f));
        Play("wait 0.05");
        Assert.Equal((30, 2), (Match.playerScore, Match.playerMissilesHit));
        Put(SpawnerManager.instance.missilespawner.prefabs[0], Plane.instance.transform.position);
        Play("wait 0.05");
        Assert.Equal((10, 1), (Match.playerScore, Match.totalDeaths));
        Play("wait 2.5");
        Put(SpawnerManager.instance.missilespawner.prefabs[0], Plane.instance.transform.position);
        Play("wait 0.05");
        Assert.Equal((0, 2), (Match.playerScore, Match.totalDeaths));
        Assert.Equal("0", Match.playerScoreText.text);
    }

    // The win rule on the game-over screen: a tie wins (0-0 too), one less loses (bet not
    // returned); with no match request behind it, nothing changes and nothing is posted.
    [Fact]
    public void GameOverWinRuleTieLossAndNoScore()
    {
        using RunningGameServer server = GameServerHost.Start(0, null);
        LaunchAgainst(server.Port, 400);
        OpenPregame();
        (string game, int player, int opp, string title, int coins, int posts)[] cases = {
            ("9", 40, 40, LocalizationManager.wonString, 600, 1), ("9", 39, 40, LocalizationManager.lostString, 600, 2),
            ("9", 0, 0, LocalizationManager.wonString, 800, 3), (null, 0, 0, "", 800, 3) };
        foreach (var c in cases) {
            Pregame.matchRequestDetails = new MatchRequestDetails { gameid = c.game, opponentname = "OTHER", finalscore = c.opp };
            Match.playerScore = c.player;
            Match.oppScore = c.opp;
            GUIManager.instance.multiGameOver.titleText.text = "";
            GUIManager.instance.ShowMultiGameOverGUI();
            Play("wait 0.1");
            Assert.Equal(c.title, GUIManager.instance.multiGameOver.titleText.text);
            Assert.Equal(c.coins, PlayerPrefs.GetInt("SPECIALPOINTS"));
            Assert.Equal(c.posts, server.Store.Games.Count);
            GUIManager.instance.ShowPreGameGUI();
        }
        Assert.Equal(("lost", 39), (server.Store.Games[1].Result, server.Store.Games[1].FinalScore));
        Assert.Equal(2, SaveManager.Instance.state.multiWins);
    }

    // The connection check, each time the multiplayer screen opens, and CheckNet reach the
    // server stand-in through the host map, and say offline without it; GetIpAdd asks the address
    // lookup through the proxy.
    [Fact]
    public void NetUtilitiesAgainstServer()
    {
        int port = ClosedPort();
        LaunchAgainst(port, 0);
        OpenPregame();
        Assert.False(CheckNetConn.instance.isConnected || CheckNetConn.instance.CheckNet());
        using RunningGameServer server = GameServerHost.Start(port, null);
        Play("tap MultiPregame.OnHomeButtonClick");
        OpenPregame();
        Assert.True(CheckNetConn.instance.isConnected && CheckNetConn.instance.CheckNet());
        Assert.Equal(80, CheckNetConn.instance.GetHtmlFromUri("https://www.apple.com").Length);
        IWebProxy before = WebRequest.DefaultWebProxy;
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.Port);
        try {
            Assert.Equal("127.0.0.1", GameObject.Find("GameManager").GetComponent<GetIpAddress>().GetIpAdd());
        } finally {
            WebRequest.DefaultWebProxy = before;
        }
    }
}
