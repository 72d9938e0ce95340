/*
 * Drives career play end to end through the shared GameTest harness: each test scripts taps,
 * waits, steering, focus changes and key presses through Play, then checks the active screen, the
 * HUD texts, the saved values and the objects under ItemDestroyer. The static accessors and
 * helpers build rounds on top of one another: LaunchAt fixes the level before starting, StartRound
 * reaches a running round, and PlaceOnPlane and Crash put items on the plane to trigger collisions
 * at chosen flight times. Seeding Random in StartRound makes each round spawn the same way from
 * run to run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Career: pre-game, a round, level up, crash and one more chance, game over, pause, effects, flares.
public class CareerTests : GameTest
{
    /// <summary>
    /// Expression-bodied accessors look up the current instances on every use instead of caching
    /// them, so they keep working after a test calls LaunchAt.
    /// </summary>
    static GUIManager Gui => GUIManager.instance;
    static InGameGUI Hud => Gui.inGameGUIC;
    static GameOverGUI Over => Gui.gameOverGUI;
    static OneMoreChanceGUI Omc => Gui.oneMoreChanceGUI;
    static SpawnInPlaneRadius Missiles => SpawnerManager.instance.missilespawner;
    static SpawnInPlaneRadius Coins => SpawnerManager.instance.coinspawner;

    /// <summary>
    /// The level is written to PlayerPrefs before Launch so that it is already stored when the game
    /// starts.
    /// </summary>
    void LaunchAt(int level)
    {
        PlayerPrefs.SetInt("PlayerLevel", level);
        Launch();
    }

    // From the main menu into a career round (the level 1 tutorial closed).
    static void StartRound()
    {
        // The fixed seed of 7 makes the spawn positions repeat on every run, which keeps the
        // distance and timing assertions stable.
        Random.InitState(7);
        Play("tap MainMenuGUI.OnPlayButtonClick", "tap PreGameGUI.OnPlayButtonClick");
        // Only level 1 shows the tutorial, so the close tap is conditional; tapping a hidden
        // screen would make the script fail.
        if (Gui.tutorialGUI.isActiveAndEnabled) Play("tap TutorialGUI.OnCloseButtonClick");
    }

    // A round item put by the plane (on it: a missile crashes it, a coin is collected), then a frame.
    static GameObject PlaceOnPlane(SpawnInPlaneRadius spawner, float x = 0, int prefab = 0, float z = 0)
    {
        // The item is parented under ItemDestroyer because the tests find round items through
        // GetComponentsInChildren on that object.
        GameObject item = Object.Instantiate(spawner.prefabs[prefab], ItemDestroyer.instance.transform);
        item.transform.position = Plane.instance.transform.position + new Vector3(x, 0, z);
        item.SetActive(true);
        // One short wait lets the collision with the plane take effect before the caller checks
        // the result.
        Play("wait 0.02");
        return item;
    }

    // A crash after that many seconds of flight, then (unless told not to) 1.6 s to the next screen.
    static void Crash(float flownSeconds, bool wait = true)
    {
        // The clock is set before the missile lands, so the crash happens at that flight time. The
        // one-more-chance offer and the score depend on it.
        Timer.instance.timer = flownSeconds;
        PlaceOnPlane(Missiles);
        // The next screen shows about 1.5 s after a crash, so the default 1.6 s wait leaves a
        // small margin.
        if (wait) Play("wait 1.6");
    }

    /// <summary>
    /// Checks both the hierarchy and, for Behaviours such as Image or Button, the enabled flag,
    /// since a disabled component on an active object is not visible.
    /// </summary>
    static bool Shown(Component c) => c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);

    [Fact]
    public void PreGameShowsTheLevelsObjectivesATipAndItsButtons()
    {
        Play("tap MainMenuGUI.OnPlayButtonClick");
        PreGameGUI pre = Active<PreGameGUI>();
        Assert.Same(Gui.preGameGUI, pre);
        Assert.Equal("Survive in air for 15 secs", pre.missionsText[0].text);
        Assert.True(Shown(pre.ObjTickObjects[0]) && !pre.missionsText[1].gameObject.activeSelf);
        Assert.Same(pre.wrongTick, pre.ObjTickObjects[0].sprite);
        Assert.Contains(pre.tipText.text, pre.tips.Where(t => !string.IsNullOrEmpty(t)));

        Play("tap PreGameGUI.OnShopButtonClick");
        Assert.NotNull(Active<ShopGUI>());
        Play("tap ShopGUI.OnBackButtonClick");
        Assert.Same(pre, Active<PreGameGUI>());
        Play("tap PreGameGUI.OnHomeButtonClick");
        Assert.True(Active<MainMenuGUI>() != null && Active<PreGameGUI>() == null);

        // Past the last level: free play, no level on the menu, no objectives.
        LaunchAt(51);
        // Level 51 is past the last level, so the menu shows no level number and hides its
        // background.
        Assert.True(MainMenuGUI.instance.currentLevel.text == "" && !MainMenuGUI.instance.levelbg.gameObject.activeSelf);
        Play("tap MainMenuGUI.OnPlayButtonClick");
        pre = Active<PreGameGUI>();
        Assert.Equal("true", PlayerPrefs.GetString("freePlay"));
        // In free play every objective text and tick stays inactive, and the cast to Component
        // lets both lists be checked in one pass.
        Assert.DoesNotContain(pre.missionsText.Concat<Component>(pre.ObjTickObjects), c => c.gameObject.activeSelf);
    }

    [Fact]
    public void ARoundFliesTurnsAndSpawnsChasingMissilesCoinsAndPowerUps()
    {
        StartRound();
        Assert.Same(Hud, Active<InGameGUI>());
        Transform plane = Plane.instance.transform;
        Vector3 start = plane.position;
        Play("steer 1", "wait 1");
        // One second of full steering should move the plane more than 3 units and turn its heading
        // by more than 90 degrees.
        Assert.True(Vector3.Distance(start, plane.position) > 3 && Mathf.Abs(Mathf.DeltaAngle(0, plane.eulerAngles.y)) > 90);
        Assert.Equal(new[] {"00:01", "Level 1"}, new[] {Hud.scoreText.text, Hud.currentLevel.text});

        // Coins at once, a missile after 6 s, a power-up after 7 s (the plane shielded meanwhile).
        Assert.NotEmpty(ItemDestroyer.instance.GetComponentsInChildren<Coin>());
        // A missile spawns at 6 s and a power-up at 7 s. The shield is activated twice to cover
        // the 5.5 + 1.6 = 7.1 s wait, so the plane survives until both exist.
        Plane.instance.ActivateShield();
        Play("steer 0", "wait 5.5");
        Plane.instance.ActivateShield();
        Play("wait 1.6");
        // Single also checks that exactly one missile has spawned by this point.
        Transform missile = ItemDestroyer.instance.GetComponentsInChildren<Missile>().Single().transform;
        float distance = Vector3.Distance(missile.position, plane.position);
        Play("wait 0.3");
        // After 0.3 s the missile is closer to the plane than before, which shows it is chasing.
        Assert.True(Vector3.Distance(missile.position, plane.position) < distance);
        Assert.NotEmpty(ItemDestroyer.instance.GetComponentsInChildren<ConstantRotation>());

        int coins = ScoreHandler.instance.specialPoints, score = ScoreHandler.instance.score;
        PlaceOnPlane(Coins);
        // One coin gives 1 coin and 10 points, so the counts become coins + 1 and score + 10.
        Assert.Equal(new[] {coins + 1, score + 10}, new[] {ScoreHandler.instance.specialPoints, ScoreHandler.instance.score});
        Assert.Equal("+10", Hud.plusText.text);

        // Two missiles that meet destroy each other: +20, two destroyed.
        GameObject[] pair = {PlaceOnPlane(Missiles, -20), PlaceOnPlane(Missiles, -20.3f)};
        Assert.All(pair, m => Assert.True(m == null));
        // The 10 points from the coin plus 20 for the missile pair give score + 30.
        Assert.Equal(score + 30, ScoreHandler.instance.score);
        Assert.Equal(new[] {2, 1}, new[] {MissionManager.instance.missilesDestroyed, MissionManager.instance.missilesDestroyedByCollidingIntoEachOther});
    }

    // The bonus spawner's power-ups, each picked up by the plane: shield, boost, shock wave, ammo;
    // then the shock-wave plane's own button, 10 times a round.
    [Fact]
    public void ThePowerUpsShieldBoostShockAndFire()
    {
        SpawnInPlaneRadius bonus = SpawnerManager.instance.bonusspawner;   // booster, shock wave, ammo, shield
        SaveManager.Instance.state.shockwavePlaneSelected = true;
        StartRound();
        // Prefab 3 is the shield, so the missile placed right after it does not destroy the plane.
        PlaceOnPlane(bonus, 0, 3);
        PlaceOnPlane(Missiles);
        Assert.True(Plane.instance != null && Active<InGameGUI>() != null);

        Transform plane = Plane.instance.transform;
        Vector3 start = plane.position;
        Play("wait 0.5");
        float cruise = Vector3.Distance(start, plane.position);
        PlaceOnPlane(bonus);
        start = plane.position;
        Play("wait 0.5");
        // Prefab 0 is the booster, so in the same 0.5 s the plane should cover about twice its
        // cruise distance, within 1.9 to 2.1 times.
        Assert.InRange(Vector3.Distance(start, plane.position), 1.9f * cruise, 2.1f * cruise);

        int destroyed = MissionManager.instance.missilesDestroyed;
        GameObject[] near = {PlaceOnPlane(Missiles, 4), PlaceOnPlane(Missiles, -4)};
        // This missile is 12 units behind, out of the shock wave's reach.
        GameObject far = PlaceOnPlane(Missiles, 0, 0, -12);
        PlaceOnPlane(bonus, 0, 1);
        Assert.All(near, m => Assert.True(m == null));
        Assert.True(far != null);
        // The surviving missile is removed by hand so it cannot hit the plane later in the test.
        Object.Destroy(far);
        Assert.Equal(destroyed + 2, MissionManager.instance.missilesDestroyed);

        // Prefab 2 is ammo: the missile placed 8 units to the side should be shot down within a
        // second.
        PlaceOnPlane(bonus, 0, 2);
        GameObject target = PlaceOnPlane(Missiles, 8);
        Play("wait 1");
        Assert.True(target == null);
        Assert.Equal(destroyed + 3, MissionManager.instance.missilesDestroyed);
        // Four power-ups were collected: shield, booster, shock wave and ammo.
        Assert.Equal(4, MissionManager.instance.powersCollected);

        Button shockButton = InGameVipButtons.instance.shockwaveButton;
        target = PlaceOnPlane(Missiles, 5);
        // Nine taps leave the button usable and the tenth disables it, matching the limit of 10
        // shock waves per round.
        for (int i = 0; i < 9; i++) Play("tap InGameVipButtons.OnClickShockwave");
        Assert.True(target == null && shockButton.interactable);
        Play("tap InGameVipButtons.OnClickShockwave");
        Assert.False(shockButton.interactable);
    }

    [Fact]
    public void AnObjectiveDoneShowsItsNoticeAndTickThenTheLevelUpPromptFreezesPlayTillContinue()
    {
        StartRound();
        // Setting the clock to 15 s completes objective 1 in the next frame.
        Timer.instance.timer = 15;   // objective 1: 15 s in the air
        Play("wait 0.1");
        Text notice = ObjectiveCompleteText.instance.GetComponent<Text>();
        Assert.True(notice.enabled && Hud.Obj1C);
        // The notice text starts with a single space before the localized objective string.
        Assert.Equal(" " + LocalizationManager.InGameObjective1TextString, notice.text);
        // objColor[1] is the completed colour; index 0 is the colour for an objective not yet
        // done.
        Assert.Equal(Hud.objColor[1], Hud.objImages[0].color);
        Play("wait 2.1");
        // The level-up prompt appears about 2 s after the objective is completed: 0.1 + 2.1 = 2.2
        // s here.
        Assert.True(Hud.levelUpOrContinueGo.activeInHierarchy);
        Assert.Equal(0, Time.timeScale);
        float frozen = Timer.instance.timer;
        Play("wait 1");
        // With timeScale at 0 the game clock must not move during the wait.
        Assert.Equal(frozen, Timer.instance.timer);

        Play("tap InGameGUI.OnClickContinue", "wait 3");
        Assert.False(Hud.levelUpOrContinueGo.activeSelf);
        // After Continue, the 3 s wait should advance the clock by almost its full length.
        Assert.True(Time.timeScale == 1 && Timer.instance.timer > frozen + 2.9f);
    }

    [Fact]
    public void ACrashAfterALongFlightOffersOneMoreChance()
    {
        LaunchAt(2);
        StartRound();
        // The crash happens at 16 s, the first flight time long enough for an offer, and the test
        // does not wait so it can see the plane is gone at once.
        Crash(16, false);
        Assert.True(Plane.instance == null);
        Play("wait 1.5");
        // The clock stops with the crash, so it stays between 16 and 16.1 s even after the 1.5 s
        // wait.
        Assert.InRange(Timer.instance.timer, 16, 16.1f);   // the clock stops with the crash
        Assert.Same(Omc, Active<OneMoreChanceGUI>());
        // FDPopup shows the first offer; SDPopup and TDPopup show the second and third.
        Assert.True(Omc.FDPopup.activeSelf);
        Assert.Equal("05", Omc.countd.text.text);

        // Too few coins shows the popup; coins continue the round.
        Play("tap OneMoreChanceGUI.OnOneMoreChanceButtonClick 50");   // the costs shown: 50, 100, 200
        Assert.True(Omc.noCoinsPopup.activeSelf);
        Play("tap OneMoreChanceGUI.ClosePopupPanel");
        ScoreHandler.instance.increaseSpecialPoints(150);
        Play("tap OneMoreChanceGUI.OnOneMoreChanceButtonClick 50");
        // 150 coins minus the 50 cost leaves 100.
        Assert.Equal(100, ScoreHandler.instance.specialPoints);
        Assert.True(Plane.instance != null && Hud.isActiveAndEnabled);

        // The video on the second offer gives a Continue button alone (the countdown held).
        Crash(17);
        Assert.True(Omc.SDPopup.activeSelf);
        Play("tap OneMoreChanceGUI.OnOneMoreChanceVideoButtonClick");
        Assert.True(Omc.continueButton.activeSelf && !Omc.noThankyouButton.activeSelf && !Omc.SDPopup.activeSelf);
        // The countdown is held after the video, so the screen stays up past the 5 s that would
        // otherwise end it.
        Play("wait 6");
        Assert.Same(Omc, Active<OneMoreChanceGUI>());
        Play("tap OneMoreChanceGUI.ContinuePlaying");
        Assert.Same(Hud, Active<InGameGUI>());
        Assert.True(Plane.instance != null && Timer.instance.timer > 17);

        // The third offer counts down from 5 s to the game over.
        Crash(18);
        Assert.True(Omc.TDPopup.activeSelf);
        // After 4 s of the 5 s countdown the offer is still showing; by 5.2 s the game over has
        // replaced it.
        Play("wait 4");
        Assert.Same(Omc, Active<OneMoreChanceGUI>());
        Play("wait 1.2");
        Assert.Same(Over, Active<GameOverGUI>());
    }

    [Fact]
    public void TheGameOverScreenShowsScoreBonusMissionsAndItsButtons()
    {
        LaunchAt(2);
        // The shield plane brings its own power button, which should show only during the round.
        SaveManager.Instance.state.shieldPlaneSelected = true;   // a VIP plane, with its power button
        StartRound();
        Assert.True(InGameVipButtons.instance.shieldButton.gameObject.activeInHierarchy);
        PlaceOnPlane(Coins);
        PlaceOnPlane(Coins);
        Crash(9);
        Assert.Same(Over, Active<GameOverGUI>());
        // 9 s of flight plus 2 coins at 10 points give 29, which is also the high score. The bonus
        // is 25% of 29, which is 7.25, rounded down to 7 whole coins.
        Assert.Equal(new[] {"29", "29", "7"}, new[] {Over.scoreText.text, Over.highScoreText.text, Over.rewardText.text});
        Assert.Equal(2 + 7, ScoreHandler.instance.specialPoints);   // bonus: 25% of the score, whole coins
        Assert.Equal("Game Over", Over.WinLooseText.text);
        Assert.Equal("Collect 7 Coins (2/7 done)\n", Over.missionsText[0].text);
        Assert.Same(Over.wrongTick, Over.ObjTickObjects[0].sprite);
        // Retry is shown instead of Play because this round ended without a level up.
        Assert.True(Shown(Over.retryButton) && !Shown(Over.playButton));
        Assert.False(InGameVipButtons.instance.shieldButton.gameObject.activeInHierarchy);

        Play("tap GameOverGUI.OnGetCoinButtonClick");
        // The get-coins button adds 15 coins to the 9 already held, then disables itself.
        Assert.Equal(9 + 15, ScoreHandler.instance.specialPoints);
        Assert.False(Over.GetCoinButton.interactable);
        Play("tap GameOverGUI.OnShareButtonClick gameover", "tap GameOverGUI.OnLeaderboardButtonClick");
        // printed[^2] is the share line and printed[^1] is the leaderboard line, which prints the
        // board's best reported score.
        Assert.StartsWith("Share: I dodged the missiles for a score of 29! ", Engine.printed[^2]);
        Assert.EndsWith(": 29", Engine.printed[^1]);
        Play("tap GameOverGUI.OnRetryButtonClick");
        Assert.Same(Gui.preGameGUI, Active<PreGameGUI>());
    }

    [Fact]
    public void PauseAndLostFocusFreezePlay()
    {
        StartRound();
        Play("wait 1", "tap InGameGUI.OnPauseButtonClick");
        Assert.NotNull(Active<PauseGUI>());
        float frozen = Timer.instance.timer;
        Play("wait 2");
        Assert.Equal(frozen, Timer.instance.timer);
        Play("tap PauseGUI.OnCloseButtonClick", "wait 1");
        // Closing the pause screen lets the clock run again, nearly the full second.
        Assert.True(Active<PauseGUI>() == null && Timer.instance.timer > frozen + 0.9f);

        // Losing focus and getting it back opens the pause screen, and play stays frozen
        // afterward.
        Play("focus false", "focus true");
        Assert.NotNull(Active<PauseGUI>());
        frozen = Timer.instance.timer;
        Play("wait 1");
        Assert.Equal(frozen, Timer.instance.timer);
    }

    [Fact]
    public void TheEffectsChangeTheirObjectsFrameByFrame()
    {
        MainMenuGUI mm = MainMenuGUI.instance;
        Transform playButton = mm.transform.Find("PlayButton");
        Image shine = mm.Logo.GetComponent<Shine>().shineImg;
        CanvasRenderer bonus = mm.dailyBonusVipCoinsText.canvasRenderer;
        float shineX = shine.transform.localPosition.x, bonusAlpha = bonus.GetAlpha();
        // Single checks that the plane's trail is the container's only child.
        Transform trail = SketchLinesContainer.instance.transform.Cast<Transform>().Single();   // the plane's
        Play("wait 0.5");
        Assert.True(playButton.localScale.x > 1.1f);                // PulsateGameObj
        Assert.NotEqual(shineX, shine.transform.localPosition.x);   // Shine
        Assert.True(bonus.GetAlpha() > bonusAlpha);                 // FadeEffectText
        Play("wait 6");
        // After 6.5 s in total, the version text has faded out completely and the bonus text's
        // alpha has dropped back below 1.
        Assert.True(mm.gameVersion.color.a == 0 && bonus.GetAlpha() < 1);   // TextFadeOutEffect
        Assert.True(trail == null);                                 // SketchFadeEffect

        PlayerPrefs.SetInt("PlayerLevel", 2);
        StartRound();
        Transform coin = ItemDestroyer.instance.GetComponentInChildren<Coin>().transform;
        Transform power = PlaceOnPlane(SpawnerManager.instance.bonusspawner, 9).transform;
        Quaternion coinTurn = coin.rotation, powerTurn = power.rotation;
        PlaceOnPlane(Coins);
        // The plane is lifted 2 units, and GameObjTransform should put its local y back to 0
        // within the next frame.
        Plane.instance.transform.localPosition += new Vector3(0, 2, 0);
        ExplosionSpawner.instance.SpawnExplosion(Vector3.zero);
        // The explosion is found by the name Instantiate gives a clone.
        GameObject explosion = Engine.AllObjects.Single(go => go.name == "Explosion(Clone)");
        ObjectiveCompleteText.instance.Show("Done");
        Play("wait 0.1");
        Assert.NotEqual(coinTurn, coin.rotation);                   // Rotator
        Assert.NotEqual(powerTurn, power.rotation);                 // ConstantRotation
        Assert.Equal(0, Plane.instance.transform.localPosition.y);  // GameObjTransform
        Assert.True(explosion.activeInHierarchy);                   // ExplosionSpawner
        Text notice = ObjectiveCompleteText.instance.GetComponent<Text>(), plus = Hud.plusText;
        Assert.True(notice.enabled && plus.enabled && Hud.scoreText1.enabled);
        Play("wait 1.5");
        Assert.True(notice.color.a < 1 && plus.color.a < 1);        // ObjectiveCompleteText, Plus10Text
        Assert.True(explosion == null);                             // SelfDestroy
        Play("wait 1");
        // By 2.6 s the notice, the +10 text and the second score text have all been disabled.
        Assert.False(notice.enabled || plus.enabled || Hud.scoreText1.enabled);

        // TextFadeInEffect: the reward text turns white when the game-over screen first shows, and
        // fades out 5 s later. A notice still fading when the round ends goes with its HUD.
        Over.rewardText.color = Color.red;
        ObjectiveCompleteText.instance.Show("Done");
        Crash(5);
        Assert.Equal(Color.white, Over.rewardText.color);
        Play("wait 6.1");
        Assert.Equal(0, Over.rewardText.color.a);
        Play("tap GameOverGUI.OnRetryButtonClick", "tap PreGameGUI.OnPlayButtonClick");
        // A notice still fading when the round ended stays disabled in the next round.
        Assert.False(notice.enabled);
    }

    // A crash in the 2 s before the prompt, then Level up: the round ends once, as a win (all
    // objectives done), with no second chance.
    [Fact]
    public void ACrashJustBeforeTheLevelUpPromptEndsTheRoundOnce()
    {
        StartRound();
        Timer.instance.timer = 15;
        Play("wait 0.6");
        // The crash at 15.6 s falls inside the 2 s gap between completing the objective and the
        // prompt.
        Crash(15.6f, false);
        Play("wait 3", "tap InGameGUI.OnClickLevelUp", "wait 2");
        Assert.Equal("Level 1 Completed", Over.WinLooseText.text);
        // Only whole seconds count toward the score, so 15.6 s gives 15. The level still goes up
        // from 1 to 2, which shows the round ended as a win.
        Assert.Equal(new[] {15, 2}, new[] {ScoreHandler.instance.score, PlayerPrefs.GetInt("PlayerLevel")});
        Play("tap GameOverGUI.OnBallShopClick");   // the game over's Shop button
        Assert.NotNull(Active<ShopGUI>());
    }

    // GameOverCoroutine: an offer below three deaths, when not used, after more than 15 whole seconds.
    [Fact]
    public void OneMoreChanceNeedsSixteenWholeSecondsAnUnusedChanceAndUnderThreeDeaths()
    {
        LaunchAt(2);
        // Each call starts a fresh round if a game over is showing, so every case begins with the
        // chance unused.
        string Outcome(float seconds, int deaths = 0)
        {
            if (Active<GameOverGUI>() != null) Play("tap GameOverGUI.OnRetryButtonClick", "tap PreGameGUI.OnPlayButtonClick");
            GameManager.instance.planeDeaths = deaths;
            // A zero game-over delay lets the next screen appear within the 0.02 s wait.
            Plane.instance.gameOverDelay = 0;
            Crash(seconds, false);
            Play("wait 0.02");
            return Active<OneMoreChanceGUI>() != null ? "offer" : Active<GameOverGUI>() != null ? "over" : "?";
        }
        StartRound();
        // At 15.9 s the flight is short of 16 whole seconds, so the round goes straight to the
        // game over.
        Assert.Equal("over", Outcome(15.9f));
        Assert.Equal("offer", Outcome(16));
        // Declining the offer uses it up, so that round ends in the game over.
        Play("tap OneMoreChanceGUI.OnGameOverButtonClick", "wait 0.02");   // No thanks: used
        Assert.Same(Over, Active<GameOverGUI>());
        Assert.Equal(0, GameManager.instance.planeDeaths);
        // Three deaths rule out an offer even after a long flight.
        Assert.Equal("over", Outcome(20, 3));
        Assert.Equal("offer", Outcome(20));
    }

    // Level 5: only objectives 4 (2 missiles) and 5 (13 coins); its "0" entries count as met.
    [Fact]
    public void OnlyTheLevelsSetObjectivesAreShownAndCounted()
    {
        LaunchAt(5);
        Play("tap MainMenuGUI.OnPlayButtonClick");
        PreGameGUI pre = Active<PreGameGUI>();
        // Only objectives 4 and 5 are set for level 5, so only their two texts and ticks are
        // active.
        Assert.Equal(new[] {"Destroy 2 Missiles", "Collect 13 Coins"}, pre.missionsText.Where(t => t.gameObject.activeSelf).Select(t => t.text));
        Assert.Equal(2, pre.ObjTickObjects.Count(t => t.gameObject.activeSelf));

        Play("tap PreGameGUI.OnPlayButtonClick");
        Assert.Equal(2, Hud.objImages.Count(i => i.enabled));
        MissionManager.instance.missilesDestroyed = 2;
        Play("wait 2.5");
        // The unset objectives count as met, and objective 4 is now met with 2 missiles destroyed;
        // objective 5 is not, so no prompt appears.
        Assert.True(Hud.Obj1C && Hud.Obj2C && Hud.Obj3C && Hud.Obj4C && !Hud.Obj5C);
        Assert.Equal(new[] {Hud.objColor[1], Hud.objColor[0]}, Hud.objImages.Take(2).Select(i => i.color));
        Assert.False(Hud.levelUpOrContinueGo.activeSelf);

        // The game over lists both, done and not, in the pre-game's order.
        MissionManager.instance.coinPointsCollected = 4;
        Crash(5);
        // With 4 of 13 coins collected, the unfinished objective shows its progress, and the
        // finished one shows only its text.
        Assert.Equal(new[] {"Destroy 2 Missiles\n", "Collect 13 Coins (4/13 done)\n"}, Over.missionsText.Take(2).Select(t => t.text));
        Assert.Equal(new[] {Over.rightTick, Over.wrongTick}, Over.ObjTickObjects.Take(2).Select(i => i.sprite));
        Play("tap GameOverGUI.OnMainMenuButtonClick");
        Assert.NotNull(Active<MainMenuGUI>());
    }

    // Level up at level 7 gives 5 flares; a flare destroys the chasing missiles; at most 5 fire a
    // round; the flare plane has its own 10.
    [Fact]
    public void LevelUpUnlocksFlaresThatDestroyTheMissilesAtMostFiveARound()
    {
        LaunchAt(7);
        StartRound();
        // These values meet the level 7 objectives, so the prompt appears after the 2.2 s wait.
        MissionManager.instance.missilesDestroyed = 2;
        MissionManager.instance.coinPointsCollected = 17;
        Play("wait 2.2", "tap InGameGUI.OnClickLevelUp", "wait 1.1");
        Assert.Equal("Level 7 Completed", Over.WinLooseText.text);
        Assert.Equal(8, PlayerPrefs.GetInt("PlayerLevel"));
        // After a level up, Play replaces Retry and the newly unlocked items are listed.
        Assert.True(Shown(Over.playButton) && !Shown(Over.retryButton) && Shown(Over.newItemsUnlockedText));
        Assert.Equal(LocalizationManager.GameOverFlaresTextString, Over.unlockText1.text);
        // The 5 flares are saved in PlayerPrefs, so they carry over into the next round.
        Assert.True(PlayerPrefs.GetString("FlaresBought") == "true" && PlayerPrefs.GetInt("fcount") == 5);

        PlayerManager players = PlayerManager.instance;
        Play("tap GameOverGUI.OnPlayButtonClick", "tap PreGameGUI.OnPlayButtonClick");
        Assert.True(Shown(players.FlareButton) && players.flareCountText.text == "5");
        GameObject[] missiles = {PlaceOnPlane(Missiles, 6), PlaceOnPlane(Missiles, -6)};
        Play("tap InGameGUI.EnablePlaneFlaresScript");
        Assert.All(missiles, m => Assert.True(m == null));
        Assert.Equal(2, MissionManager.instance.missilesDestroyByFlares);
        // One flare takes the count from 5 to 4.
        Assert.True(players.flareCountTextNC.text == "4" && PlayerPrefs.GetInt("fcount") == 4);
        for (int i = 0; i < 5; i++) Play("key F");
        // Only four of the five key presses can fire, since at most 5 flares fire per round; the
        // stored count ends at 0 and the button is disabled.
        Assert.Equal(0, PlayerPrefs.GetInt("fcount"));
        Assert.False(players.FlareButton.interactable);

        Crash(3);
        Play("tap GameOverGUI.OnRetryButtonClick");
        SaveManager.Instance.state.flarePlaneSelected = true;
        Play("tap PreGameGUI.OnPlayButtonClick");
        Assert.Equal("10", players.flareCountText.text);
        for (int i = 0; i < 6; i++) Play("key F");
        // The flare plane starts with 10 flares; only 5 of the six presses fire, leaving 5. The
        // count in PlayerPrefs stays at 0 because it is kept separately.
        Assert.True(players.flareCountText.text == "5" && SaveManager.Instance.state.planeFlareCount == 5);
        Assert.Equal(0, PlayerPrefs.GetInt("fcount"));
    }
}
