/*
 * Drives the main menu and its overlays through typed player lines ("tap Class.Method args", "key
 * Name", "wait seconds") on the fresh scene that each test's constructor launches. Results are
 * read from active GUI components, PlayerPrefs, AudioListener and Time, and from what Engine
 * records: printed lines and whether quitting was requested. The first tests follow whole player
 * tasks; the later ones pin the back key's order of closing stacked screens. Relaunching on the
 * same data folder stands for reopening the app.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Start and main menu, language, back key, settings and tutorial,
// leaderboard / share / rate; then the rules they rest on.
public class MenuTests : GameTest
{
    /// <summary>
    /// Evaluated on every access, so after a Launch it refers to the new scene's menu rather than
    /// the one that was replaced.
    /// </summary>
    static MainMenuGUI Menu => GUIManager.instance.mainMenuGUI;

    [Fact]
    public void FirstStartStoresTheDefaultsAndASecondStartReadsThemBack()
    {
        Assert.NotNull(Active<MainMenuGUI>());
        Assert.Equal("Level 1", Menu.currentLevel.text);
        Assert.Equal("GAMES PLAYED: 0", Menu.gamesPlayedText.text);
        Assert.Equal("HighScore : <color=#14A3FFFF>0</color>", Menu.highscoreText.text);
        Assert.Equal("v1.0.2", Menu.gameVersion.text);
        Assert.Equal("false", PlayerPrefs.GetString("AdsDisabled"));
        Assert.Equal("true", PlayerPrefs.GetString("SoundStatus"));
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerLevel"));
        Assert.Equal("false", PlayerPrefs.GetString("freePlay"));
        foreach (string bought in new[] {"FlaresBought", "ShieldBought", "BoosterBought"})
            Assert.Equal("false", PlayerPrefs.GetString(bought));
        // Kept from the first start so that, after relaunching, the loaded gameStartTime can show
        // whether the save was read back or made anew.
        string save = PlayerPrefs.GetString("save");
        Assert.Contains("\"multiPlayerId\"", save);
        Assert.True(Menu.noAdsGo.activeSelf);

        // What the first start stored (and what a purchase or a won level would store) is read back.
        PlayerPrefs.SetString("AdsDisabled", "true");
        PlayerPrefs.SetString("SoundStatus", "false");
        PlayerPrefs.SetInt("PlayerLevel", 3);
        // Written out before the relaunch, which runs on the same data folder and must find these
        // values there.
        PlayerPrefs.Save();
        Launch();
        Assert.Equal("Level 3", Menu.currentLevel.text);
        Assert.False(Menu.noAdsGo.activeSelf);
        Assert.Equal(0f, AudioListener.volume);
        Assert.Same(Menu.soundDisabledImage, Menu.audioBtn.image.sprite);
        // An equal start time shows that the second start loaded the existing save instead of
        // creating a fresh one.
        Assert.Equal(JsonUtility.FromJson<SaveState>(save).gameStartTime, SaveManager.Instance.state.gameStartTime);

        // The developers' D (wipe) and I (level 50) keys do nothing in the player's build.
        Play("key D", "key I");
        // Still the values set above (level 3, ads disabled), so neither key wiped or changed the
        // save.
        Assert.Equal(3, PlayerPrefs.GetInt("PlayerLevel"));
        Assert.Equal("true", PlayerPrefs.GetString("AdsDisabled"));
    }

    [Fact]
    public void EveryLanguageFillsEveryLabelOfItsOwn()
    {
        // Text fields are read from the LocalizationManager instance; the public static string
        // fields below hold the translated strings.
        FieldInfo[] labels = typeof(LocalizationManager).GetFields().Where(f => f.FieldType == typeof(Text)).ToArray();
        FieldInfo[] strings = typeof(LocalizationManager).GetFields(BindingFlags.Static | BindingFlags.Public)
            .Where(f => f.FieldType == typeof(string)).ToArray();
        string[] englishLabels = null, englishStrings = null;
        // Each entry gives a language, the career label it should show and the title sprite;
        // German expects the English label and title, and both Chinese variants expect the same.
        var languages = new[] {("English", "CAREER", "TitleEnglish"), ("Japanese", "キャリア", "TitleJapanese"),
            ("Korean", "직업", "TitleKorean"), ("Chinese", "职业", "TitleChinese"), ("ChineseSimplified", "职业", "TitleChinese"),
            ("Russian", "КАРЬЕРА", "TitleRussian"), ("German", "CAREER", "TitleEnglish")};
        // Saved so the finally block restores it and later launches in this loop and in other
        // tests use the original language.
        string systemLanguage = Environment.GetEnvironmentVariable("GAME_LANGUAGE");
        foreach (var (language, career, title) in languages)
        {
            foreach (FieldInfo f in strings) f.SetValue(null, null); // a branch that skips one is seen
            Environment.SetEnvironmentVariable("GAME_LANGUAGE", language);
            try { Launch(); }
            finally { Environment.SetEnvironmentVariable("GAME_LANGUAGE", systemLanguage); }

            LocalizationManager lm = GameObject.Find("GameManager").GetComponent<LocalizationManager>();
            string[] filled = labels.Where(f => !string.IsNullOrEmpty(((Text)f.GetValue(lm)).text)).Select(f => f.Name).ToArray();
            string[] set = strings.Where(f => f.GetValue(null) != null).Select(f => f.Name).ToArray();
            // The first language, English, sets the reference lists; every later language must
            // fill exactly the same names in the same order.
            englishLabels ??= filled;
            englishStrings ??= set;
            Assert.Equal(englishLabels, filled);
            Assert.Equal(englishStrings, set);
            Assert.Equal(title, lm.TitleImageRef.sprite.name);
            Assert.Equal(career, Menu.careerModeText.text);
            // A fresh save is at level 1, so the label is the localized prefix followed by "1".
            Assert.Equal(LocalizationManager.MainMenuLevelTextString + "1", Menu.currentLevel.text);
            Assert.All(GUIManager.instance.preGameGUI.tips, Assert.NotNull);
            Assert.All(GUIManager.instance.tutorialGUI.headerStringData, Assert.NotNull);
        }
        // Guards against a trivially passing comparison: English itself must have filled these
        // names.
        Assert.Contains("TutorialTitleText", englishLabels);
        Assert.Contains("MainMenuCareerModeString", englishStrings);
    }

    [Fact]
    public void BackKeyLeavesEachScreenForTheMenuAndQuitsFromIt()
    {
        Play("tap MainMenuGUI.OnPlayButtonClick", "key Escape");
        Assert.NotNull(Active<MainMenuGUI>());
        Assert.Null(Active<PreGameGUI>());
        Play("tap MainMenuGUI.OnShopButtonClick", "key Escape");
        Assert.Null(Active<ShopGUI>());
        Play("tap MainMenuGUI.OnCoinsShopButtonClick main", "key Escape");
        Assert.Null(Active<CoinsGUI>());
        Assert.NotNull(Active<MainMenuGUI>());
        // Three screens were closed and the menu is showing again, yet no quit was requested; only
        // Escape on the bare menu quits.
        Assert.False(Engine.quitRequested);

        Play("key Escape");
        Assert.True(Engine.quitRequested);
        Assert.Contains("Quit", Engine.printed);
    }

    [Fact]
    public void SettingsTurnTheSoundOffAndOnAndChooseTheController()
    {
        // One press of the sound button turns sound off, stores "false" and swaps the menu's audio
        // sprite; a second press undoes all three.
        Play("tap MainMenuGUI.OnSettingsButtonClick", "tap Settings.OnSoundButtonClick");
        Assert.Equal("false", PlayerPrefs.GetString("SoundStatus"));
        Assert.Equal(0f, AudioListener.volume);
        Assert.Same(Menu.soundDisabledImage, Menu.audioBtn.image.sprite);
        Play("tap Settings.OnSoundButtonClick");
        Assert.Equal("true", PlayerPrefs.GetString("SoundStatus"));
        Assert.Equal(1f, AudioListener.volume);
        Assert.Same(Menu.soundEnabledImage, Menu.audioBtn.image.sprite);

        // Home closes the settings panel after controller 1 has been stored.
        Play("tap Settings.OnControllerButtonClick 1", "tap Settings.Home");
        Assert.Equal(1, PlayerPrefs.GetInt("ControllerIndex"));
        Assert.False(Settings.instance.settingsGUI.activeSelf);
        Play("tap MainMenuGUI.OnPlayButtonClick", "tap PreGameGUI.OnPlayButtonClick", "wait 0.5");
        Assert.Equal(GameManager.GameState.game, GameManager.instance.gameState);
        // With controller 1 chosen, the round starts with the main on-screen controller hidden;
        // choosing 0 during play shows it again.
        Assert.False(Controller.instance.MainController.activeSelf);
        Play("tap Settings.OnControllerButtonClick 0", "wait 0.1");
        Assert.True(Controller.instance.MainController.activeSelf);
    }

    [Fact]
    public void TutorialOpensFromTheMenuPagesAndCloses()
    {
        Play("tap MainMenuGUI.OnTutorialButtonClick 0");
        TutorialGUI tutorial = Active<TutorialGUI>();
        Assert.Equal("1/8", tutorial.pageNoText.text);
        // Two steps forward and one back from page 1 land on page 2 of 8.
        Play("tap TutorialGUI.OnNextButtonClick", "tap TutorialGUI.OnNextButtonClick", "tap TutorialGUI.OnPreviousButtonClick");
        Assert.Equal("2/8", tutorial.pageNoText.text);
        Assert.Equal("COLLECT COINS", tutorial.headerText.text);
        Assert.True(tutorial.pageImages[1].activeSelf);
        Assert.False(tutorial.pageImages[0].activeSelf);
        // Six more steps from page 2 reach page 8, the flares page.
        for (int i = 0; i < 6; i++) Play("tap TutorialGUI.OnNextButtonClick");
        Assert.Equal("PRESS F BUTTON TO DEPLOY FLARES", tutorial.flareInfoText.text);
        // Next on the last page closes the tutorial and leaves the main menu showing.
        Play("tap TutorialGUI.OnNextButtonClick");
        Assert.Null(Active<TutorialGUI>());
        Assert.NotNull(Active<MainMenuGUI>());
    }

    [Fact]
    public void LeaderboardShareAndRateFromTheMainMenu()
    {
        Play("tap MainMenuGUI.OnLeaderboardButtonClick", "tap MainMenuGUI.OnShareButtonClick menu",
            "tap MainMenuGUI.OnRateButtonClick", "tap RateManager.rateGame");
        string message = ShareManager.instance.shareMessageMainMenu;
        // Engine.printed holds the four calls in order; the leaderboard has no scores because
        // Launch cleared the Play Games instance.
        Assert.Equal(new[] {"Leaderboard " + GPGSIds.leaderboard_career_high_score + ": no scores", "Share: " + message,
            "OpenURL " + Menu.androidAppStoreUrl, "OpenURL " + RateManager.instance.androidAppStoreUrl}, Engine.printed);
    }

    // Rules the jobs rest on.

    [Fact]
    public void BackKeyClosesWhatIsOnTopBeforeWhatIsBeneath()
    {
        Play("tap SnapScroll.GoToPage 2", "tap MainMenuGUI.OnPlayButtonClick"); // survival locked below level 4
        // Settings and then the tutorial open over the locked-mode popup, giving a stack of three
        // for the back key.
        Play("tap MainMenuGUI.OnSettingsButtonClick", "tap MainMenuGUI.OnTutorialButtonClick 0");
        Assert.True(Menu.popupPanel.activeSelf);

        // Each Escape closes only the topmost screen: tutorial, then settings, then the popup.
        Play("key Escape");
        Assert.Null(Active<TutorialGUI>());
        Assert.True(Settings.instance.settingsGUI.activeSelf);
        Play("key Escape");
        Assert.False(Settings.instance.settingsGUI.activeSelf);
        Assert.True(Menu.popupPanel.activeSelf);
        Play("key Escape");
        Assert.False(Menu.popupPanel.activeSelf);

        // The offers over the menu: the special offer, then the VIP offer, then the daily trial.
        Play("tap TrialPlane.OnClickTrialPlane", "tap Subscription.OnClickSubButton", "tap SpecialOffer.OnClickSpecialOffer");
        // Listed in the order Escape should close them: the special offer, opened last, sits on
        // top.
        GameObject[] offers = {SpecialOffer.instance.offerPanel, Subscription.instance.subPanel, TrialPlane.instance.trialPanel};
        for (int i = 0; i < offers.Length; i++)
        {
            Play("key Escape");
            // After the i-th Escape, offers at index i and below are closed; for i = 0 the
            // expected states are {false, true, true}, for i = 2 all false.
            Assert.Equal(offers.Select((o, j) => j > i).ToArray(), offers.Select(o => o.activeSelf).ToArray());
        }
        Assert.False(Engine.quitRequested);
        // Only once every offer is closed does Escape reach the bare menu and request quitting.
        Play("key Escape");
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void BackKeyInARoundClosesTheTutorialThenPausesAndResumesAndLeavesGameOver()
    {
        // A fixed seed makes the round play out the same on each run, so the missile hit within
        // the wait below is repeatable.
        UnityEngine.Random.InitState(3);
        Play("tap MainMenuGUI.OnPlayButtonClick", "tap PreGameGUI.OnPlayButtonClick", "wait 0.5");
        Assert.NotNull(Active<TutorialGUI>()); // level 1 opens it over the round
        // The first Escape closes only the tutorial; the round is not paused by it.
        Play("key Escape");
        Assert.Null(Active<TutorialGUI>());
        Assert.Null(Active<PauseGUI>());
        Play("key Escape");
        Assert.NotNull(Active<PauseGUI>());
        // Pausing stops game time with a time scale of 0, and resuming sets it back to 1.
        Assert.Equal(0f, Time.timeScale);
        Play("key Escape");
        Assert.Null(Active<PauseGUI>());
        Assert.Equal(1f, Time.timeScale);

        Play("wait 60"); // no steering: a missile hits the plane
        Assert.NotNull(Active<GameOverGUI>());
        // Escape on the game-over screen returns to the main menu and sets the game state back to
        // menu.
        Play("key Escape");
        Assert.NotNull(Active<MainMenuGUI>());
        Assert.Equal(GameManager.GameState.menu, GameManager.instance.gameState);
    }
}
