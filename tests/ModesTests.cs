using UnityEngine;
using Xunit;

// Choosing a mode on the main menu's scroll, survival and time attack.
public class ModesTests : GameTest
{
    // A start at the given career level, with the spawns seeded.
    void StartAtLevel(int level)
    {
        PlayerPrefs.SetInt("PlayerLevel", level);
        PlayerPrefs.Save();
        Launch();
        Random.InitState(5);
    }

    // From the main menu: the scroll's page, Play, then Play on the mode's pre-game screen.
    static void PlayMode(int page)
    {
        Play("tap SnapScroll.GoToPage " + page, "tap MainMenuGUI.OnPlayButtonClick", "tap PreGameGUI.OnPlayButtonClick");
    }

    // The last line the game printed for the player while these lines were played.
    static string Printed(params string[] lines)
    {
        Engine.printed.Clear();
        Play(lines);
        return Engine.printed[Engine.printed.Count - 1];
    }

    // The leaderboard of the mode on the given page, as the main menu's button shows it.
    static string Board(int page)
    {
        return Printed("tap SnapScroll.GoToPage " + page, "tap MainMenuGUI.OnLeaderboardButtonClick");
    }

    // The page picks the mode and the high-score line; locked modes show the popup;
    // multiplayer opens its own pre-game screen.
    [Fact]
    public void ModeScrollPicksModeLineLocksAndMultiplayerScreen()
    {
        MainMenuGUI menu = GUIManager.instance.mainMenuGUI;
        Play("tap SnapScroll.NextPage");
        Assert.Equal(GameMode.multiplayer, ModeSelector.instance.gameMode);
        Assert.StartsWith("Total Wins", menu.highscoreText.text);

        Play("tap SnapScroll.NextPage", "tap MainMenuGUI.OnPlayButtonClick");
        Assert.StartsWith("Best Time", menu.highscoreText.text);
        Assert.True(menu.popupPanel.activeSelf);
        Assert.Contains("LEVEL 4", menu.popupPanelBodyText.text);

        Play("tap MainMenuGUI.ClosePopupPanel", "tap SnapScroll.NextPage", "tap SnapScroll.NextPage", "tap MainMenuGUI.OnPlayButtonClick");
        Assert.Equal(GameMode.timeattack, ModeSelector.instance.gameMode);
        Assert.Contains("LEVEL 7", menu.popupPanelBodyText.text);
        Assert.Same(menu, Active<MainMenuGUI>());

        Play("tap MainMenuGUI.ClosePopupPanel", "tap SnapScroll.GoToPage 0");
        Assert.StartsWith("HighScore", menu.highscoreText.text);
        Play("tap SnapScroll.NextPage", "tap MainMenuGUI.OnPlayButtonClick");
        Assert.NotNull(Active<MultiPregame>());
        Assert.Null(Active<MainMenuGUI>());
    }

    // Faster game time, the seconds survived on the HUD, the best time kept, shown on the
    // game-over time panel and reported to the survival board.
    [Fact]
    public void SurvivalRoundCountsTimeKeepsBestAndReportsIt()
    {
        StartAtLevel(4);
        PlayMode(2);
        Assert.Equal(GameManager.instance.survivalTimeScale, Time.timeScale);
        Play("wait 3");
        Assert.Equal("00:03", GUIManager.instance.inGameGUI.scoreText.text);

        Plane.instance.Explode();
        Play("wait 2");
        GameOverGUI over = Active<GameOverGUI>();
        Assert.True(over.timePanel.activeSelf);
        // The clock runs on through the 1 s between the crash and the game-over screen.
        Assert.Equal("04", over.timeText.text);
        Assert.Equal("04", over.bestTimeText.text);
        Assert.Equal(4, PlayerPrefs.GetInt("BestTime"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("Leaderboard " + GPGSIds.leaderboard_survival_best_time + ": 4", Printed("tap GameOverGUI.OnLeaderboardButtonClick"));

        Launch();
        Play("tap SnapScroll.GoToPage 2");
        Assert.Contains(">4 SEC.", GUIManager.instance.mainMenuGUI.highscoreText.text);
    }

    // The 60 s countdown, bonus seconds for a coin, "Time up" at 0, the high score kept
    // and reported to the time-attack board.
    [Fact]
    public void TimeAttackCountsDownWithBonusAndEndsTimeUp()
    {
        StartAtLevel(7);
        PlayMode(3);
        InGameGUI hud = GUIManager.instance.inGameGUI;
        Play("wait 1");
        Assert.Equal("59", hud.scoreText.text);

        GameObject coin = Object.Instantiate(SpawnerManager.instance.coinspawner.prefabs[0], Plane.instance.transform.position, Quaternion.identity);
        coin.SetActive(true);
        Play("wait 0.1");
        Assert.Equal("+2s", hud.plusTimeText.text);
        Assert.InRange(hud.timeAttackTimer, 60.8f, 61f);

        hud.timeAttackTimer = 0.5f;
        Play("wait 3");
        GameOverGUI over = Active<GameOverGUI>();
        Assert.Equal("TIME UP", over.WinLooseText.text);
        int score = ScoreHandler.instance.score;
        Assert.True(score > 10);
        Assert.Equal(score, PlayerPrefs.GetInt("HighScoreTA"));
        Assert.Equal("Leaderboard " + GPGSIds.leaderboard_time_attack_high_score + ": " + score, Printed("tap GameOverGUI.OnLeaderboardButtonClick"));
    }

    // Survival runs at survivalTimeScale, also after a one more chance; the menus and the other
    // modes at 1.
    [Fact]
    public void SurvivalTimeScaleHoldsForTheRoundOnly()
    {
        StartAtLevel(4);
        PlayMode(2);
        Timer.instance.timer = 20;
        Plane.instance.Explode();
        Play("wait 2");
        Assert.NotNull(Active<OneMoreChanceGUI>());
        Play("tap OneMoreChanceGUI.OnOneMoreChanceButtonClick 0");
        Assert.Equal(GameManager.instance.survivalTimeScale, Time.timeScale);
        Assert.InRange(GUIManager.instance.inGameGUI.timer, 1f, 1.1f);

        Plane.instance.Explode();
        Play("wait 2", "tap OneMoreChanceGUI.OnGameOverButtonClick", "wait 0.1", "tap GameOverGUI.OnMainMenuButtonClick");
        Assert.Equal(1f, Time.timeScale);
        PlayMode(0);
        Assert.Equal(1f, Time.timeScale);
    }

    // In time attack a crash with time left may get one more chance and ends as "Game Over";
    // time running out ends the round at once as "Time up", however long it lasted.
    [Fact]
    public void TimeAttackEndsTimeUpOnlyWhenTheTimeRunsOut()
    {
        StartAtLevel(7);
        PlayMode(3);
        Timer.instance.timer = 20;
        Plane.instance.Explode();
        Play("wait 2");
        Assert.NotNull(Active<OneMoreChanceGUI>());
        Play("tap OneMoreChanceGUI.OnGameOverButtonClick", "wait 0.1");
        Assert.Equal("GAME OVER", Active<GameOverGUI>().WinLooseText.text.ToUpperInvariant());

        Play("tap GameOverGUI.OnRetryButtonClick", "tap PreGameGUI.OnPlayButtonClick");
        Assert.Equal(60f, GUIManager.instance.inGameGUI.timeAttackTimer, 1);
        Timer.instance.timer = 20;
        GUIManager.instance.inGameGUI.timeAttackTimer = 0.5f;
        Play("wait 2.5");
        Assert.Null(Active<OneMoreChanceGUI>());
        Assert.Equal("TIME UP", Active<GameOverGUI>().WinLooseText.text);
    }

    // Career reports the round's score, survival the best time, time attack its high score.
    [Fact]
    public void EachModeReportsItsOwnScoreToItsBoard()
    {
        PlayerPrefs.SetInt("HighScore", 900);
        PlayerPrefs.SetInt("BestTime", 50);
        PlayerPrefs.SetInt("HighScoreTA", 70);
        StartAtLevel(7);
        foreach (int page in new[] {0, 2, 3})
        {
            PlayMode(page);
            Plane.instance.Explode();
            Play("wait 2", "tap GameOverGUI.OnMainMenuButtonClick");
        }
        int careerScore = ScoreHandler.instance.score;
        Assert.True(careerScore < 900);
        Assert.Equal("Leaderboard " + GPGSIds.leaderboard_career_high_score + ": " + careerScore, Board(0));
        Assert.Equal("Leaderboard " + GPGSIds.leaderboard_survival_best_time + ": 50", Board(2));
        Assert.Equal("Leaderboard " + GPGSIds.leaderboard_time_attack_high_score + ": 70", Board(3));
    }

    // The career HUD's "all objectives met" flag belongs to that career round: a survival round
    // played after it still offers one more chance.
    [Fact]
    public void SurvivalAfterAWonCareerRoundStillOffersOneMoreChance()
    {
        StartAtLevel(4);
        PlayMode(0);
        Timer.instance.timer = 24;
        MissionManager.instance.powersCollected = 1;
        Play("wait 2.5", "tap InGameGUI.OnClickLevelUp", "wait 2");
        Assert.Equal(5, PlayerPrefs.GetInt("PlayerLevel"));

        Play("tap GameOverGUI.OnMainMenuButtonClick");
        PlayMode(2);
        Timer.instance.timer = 20;
        Plane.instance.Explode();
        Play("wait 2");
        Assert.NotNull(Active<OneMoreChanceGUI>());
    }
}
