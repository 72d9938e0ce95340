/*
 * Drives the shops through the same tap and wait script as the other tests and checks the result
 * in three places: UI text, PlayerPrefs and the SaveManager state. A later Launch inside a test
 * keeps PlayerPrefs and the save, so it acts as a restart that must read the purchases back. Timed
 * trials are not waited out. Their saved start timestamps are moved into the past with Ago, and a
 * short wait lets the game notice. Paid purchases only go through after
 * UnityPurchasing.MarkPaidForTest has been called for that product id; without it, a purchase is
 * expected to change nothing.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// The plane shop, the power-up shop, the coin shop through the store stand-in, the
// daily trial plane and the holiday jet trial; then the rules they rest on.
public class ShopsTests : GameTest
{
    /// <summary>
    /// Expression-bodied, so it is read again on every access and never holds an object from before
    /// a later Launch.
    /// </summary>
    static ShopGUI Shop => GUIManager.instance.shopGUI;
    static SaveState State => SaveManager.Instance.state;

    /// <summary>
    /// A moment the given number of seconds back, as local DateTime ticks (100 ns each) cast to
    /// ulong. That is the form the save state's start fields use. Example: Ago(10) is now minus
    /// 100,000,000 ticks.
    /// </summary>
    static ulong Ago(double seconds)
    {
        return (ulong)(DateTime.Now.Ticks - TimeSpan.FromSeconds(seconds).Ticks);
    }

    // What a player of that level with those coins would have saved.
    void StartWith(int level, int coins)
    {
        // Saved before Launch, so the freshly started game reads this level and balance at
        // start-up.
        PlayerPrefs.SetInt("PlayerLevel", level);
        PlayerPrefs.SetInt("SPECIALPOINTS", coins);
        PlayerPrefs.Save();
        Launch();
    }

    [Fact]
    public void PlaneShopBuysAndChoosesPlanesAndShowsTheVipTabLocked()
    {
        // At level 6 with 1000 coins, Bell X (one step past the first plane) is both within level
        // and affordable.
        StartWith(6, 1000);
        Play("tap MainMenuGUI.OnShopButtonClick", "tap ShopGUI.OnClickPlanesTab", "tap ShopGUI.OnClickNextPlane");
        Assert.Equal("Bell X", Shop.planeNameText.text);
        Assert.Equal("150", Shop.priceText.text);
        Assert.Equal("Buy", Shop.planeButtonText.text);

        // Buying costs the 150 shown: 1000 - 150 = 850. The bought plane also becomes the plane in
        // use, which switches the camera's background layer and the plane sprite.
        Play("tap ShopGUI.OnClickPlaneButton");
        Assert.Equal(850, PlayerPrefs.GetInt("SPECIALPOINTS"));
        Assert.Equal("Bell X", PlayerPrefs.GetString("BoughtItems"));
        Assert.Equal("Bell X", PlayerPrefs.GetString("ShopItemToUse"));
        Assert.Equal("SELECT THIS PLANE", Shop.planeButtonText.text);
        Assert.True(CameraFollow.instance.bgLayerBellX.activeSelf);
        Assert.False(CameraFollow.instance.bgLayerGlider.activeSelf);
        Assert.Equal("Bell X", PlaneController.instance.planeSprite.sprite.name);

        // Turbo Jet needs level 9: locked whatever the coins.
        Play("tap ShopGUI.OnClickNextPlane", "tap ShopGUI.OnClickNextPlane", "tap ShopGUI.OnClickNextPlane", "tap ShopGUI.OnClickPlaneButton");
        Assert.Equal("Unlocks at Level 9", Shop.planeButtonText.text);
        Assert.Equal(850, PlayerPrefs.GetInt("SPECIALPOINTS"));

        // The VIP tab hides the normal name and buy button. Without VIP, tapping a plane there
        // takes no coins, and every lock and the hidden play button stay as they are.
        Play("tap PlanesSelectorMenu.OnClickPlanesVip");
        Assert.False(Shop.planeNameText.gameObject.activeInHierarchy || Shop.planeButtonText.gameObject.activeInHierarchy);
        Play("tap ShopGUI.OnClickPreviousPlane", "tap ShopGUI.OnClickPreviousPlane", "tap ShopGUI.OnClickPlaneButton");   // Falcon
        Assert.Equal(850, PlayerPrefs.GetInt("SPECIALPOINTS"));
        Assert.All(PlanesSelectorMenu.instance.lockGo, l => Assert.True(l.activeSelf));
        Assert.False(PlanesSelectorMenu.instance.playButton.activeSelf);
        Assert.Equal("Buy VIP Access", VIPPlaneSelector.instance.vipAccessText.text);
        // Scrolling to a VIP page without VIP must not change the plane in use.
        Play("tap SnapScroll.NextPage");
        Assert.Equal("Bell X", ShopHandler.instance.shopItemToUse.name);

        // After a restart, the purchase, the plane in use and its background must all come back
        // from saved data.
        Launch();
        Assert.Equal("Bell X", ShopHandler.instance.shopItemToUse.name);
        Assert.True(ShopHandler.instance.shopItems[1].unlocked);
        Assert.True(CameraFollow.instance.bgLayerBellX.activeSelf);
    }

    [Fact]
    public void PowerUpShopSellsUpgradesByLevelAndCoinsAndKeepsThem()
    {
        // Level 10 with 300 coins. The four buys spend 210, leaving 90. The level rules then stop
        // the third shield step and the second boost step.
        StartWith(10, 300);
        Play("tap MainMenuGUI.OnShopButtonClick", "tap BuyPowerUps.buyFlares", "tap BuyPowerUps.buyShield",
            "tap BuyPowerUps.buyShield", "tap BuyPowerUps.buyBooster");
        BuyPowerUps shop = BuyPowerUps.instance;
        Assert.Equal(90, PlayerPrefs.GetInt("SPECIALPOINTS"));
        Assert.Equal("1/5", shop.multiplierFlareText.text);
        Assert.Equal("16 secs", shop.multiplierShieldText.text);
        Assert.Equal("13 secs", shop.multiplierBoosterText.text);
        Assert.Equal(new[] {true, true, false}, shop.shieldUpgradeDots.Take(3).Select(d => d.sprite == shop.blueDotImage));
        Assert.Equal(new[] {true, false}, shop.boosterUpgradeDots.Take(2).Select(d => d.sprite == shop.redDotImage));
        // The next shield step needs level 20, the next boost step level 12.
        Assert.False(shop.shield.interactable);
        Assert.Equal("Unlocks at Level 20", shop.unlockShieldText.text);
        Assert.Equal("Unlocks at Level 12", shop.unlockBoosterText.text);

        // After two ammo buys 40 coins remain and the popup covers the item container. Both Escape
        // and ClosePopupPanel must close it, and ClosePopupPanel must also bring the container
        // back.
        Play("tap BuyPowerUps.buyAmmo", "tap BuyPowerUps.buyAmmo");
        Assert.Equal(40, PlayerPrefs.GetInt("SPECIALPOINTS"));
        Assert.True(shop.popupPanel.activeSelf);
        Assert.False(shop.shopItemContainer.activeSelf);
        Play("key Escape");
        Assert.False(shop.popupPanel.activeSelf);
        Play("tap BuyPowerUps.buyAmmo", "tap BuyPowerUps.ClosePopupPanel");
        Assert.True(!shop.popupPanel.activeSelf && shop.shopItemContainer.activeSelf);

        // The upgrades survive a restart. The 13 s booster now reaches the plane as its
        // invulnerability bonus time.
        Launch();
        Assert.Equal(13f, Plane.instance.InvulnerabilityBonusTime);
        Assert.Equal(1, PlayerPrefs.GetInt("fcount"));
        Assert.Equal("true", PlayerPrefs.GetString("ShieldBought"));
        Play("tap MainMenuGUI.OnShopButtonClick");
        Assert.Equal("16 secs", BuyPowerUps.instance.multiplierShieldText.text);
        Assert.Equal("1/5", BuyPowerUps.instance.multiplierFlareText.text);
    }

    [Fact]
    public void CoinShopShowsTheCatalogAndAnUnpaidPurchaseChangesNothing()
    {
        // The "main" argument opens the coin shop from the main menu. The home button later
        // returns there.
        Play("tap MainMenuGUI.OnCoinsShopButtonClick main");
        CoinsGUI coins = Active<CoinsGUI>();
        Assert.Equal(new[] {"1000", "2500", "6000", "15000", "No Ads"}, coins.shopItemTitle.Select(t => t.text));
        Assert.Equal(new[] {"$0.99", "$1.99", "$3.99", "$7.99", "$2.99"}, coins.shopItemPrice.Select(t => t.text));
        Assert.Equal("BUY NOW - $9.99", SpecialOffer.instance.costText1.text);
        Assert.Equal("$4.99 MONTHLY", Subscription.instance.monthlyText.text);

        // A snapshot of the whole save string. Unpaid buys and a restore must leave it, the coins
        // and the ads flag untouched.
        string before = PlayerPrefs.GetString("save");
        Play("tap Purchaser.BuyConsumablePack5", "tap Purchaser.BuyNonConsumable", "tap Purchaser.BuySubscriptionY",
            "tap Purchaser.RestorePurchases");
        Assert.Equal(0, PlayerPrefs.GetInt("SPECIALPOINTS"));
        Assert.Equal("false", PlayerPrefs.GetString("AdsDisabled"));
        Assert.Equal(before, PlayerPrefs.GetString("save"));

        Play("tap CoinsGUI.onHomeButtonClick");
        Assert.NotNull(Active<MainMenuGUI>());
        Assert.True(Plane.instance.gameObject.activeSelf);
        // Opened from the shop instead, home goes back to the shop with its power-up panel active.
        Play("tap MainMenuGUI.OnShopButtonClick", "tap ShopGUI.OnClickCoinsShop", "tap CoinsGUI.onHomeButtonClick");
        Assert.NotNull(Active<ShopGUI>());
        Assert.True(BuyPowerUps.instance.isActiveAndEnabled);
    }

    [Fact]
    public void AStoreThatCannotInitialiseSaysUnableToConnect()
    {
        // The variable is set only for the duration of this Launch. It is cleared in finally so
        // later tests start with a working store even if Launch throws.
        Environment.SetEnvironmentVariable("GAME_STORE_OFFLINE", "1");
        try { Launch(); }
        finally { Environment.SetEnvironmentVariable("GAME_STORE_OFFLINE", null); }
        Play("tap MainMenuGUI.OnCoinsShopButtonClick main");
        // Looked up by path under the coin shop, since the test reads that label's text directly.
        Assert.Equal("Unable to Connect", Active<CoinsGUI>().transform.Find("citsImage/citsImageText").GetComponent<UnityEngine.UI.Text>().text);
        Assert.False(SpecialOffer.instance.offerButton.activeSelf);
        Play("tap Purchaser.ClosePopup");
        Assert.NotNull(Active<MainMenuGUI>());
        Assert.Null(Active<CoinsGUI>());
    }

    [Fact]
    public void DailyTrialPlaneRunsTenMinutesAfterAVideo()
    {
        // A day that started 10 s ago. After the 1 s wait, the menu countdown reads 23:59:xx,
        // about 24 h minus 11 s.
        State.gameStartTime = Ago(10);
        Play("wait 1");
        TrialPlane trial = TrialPlane.instance;
        Assert.True(trial.trialPlaneGo.activeSelf);
        Assert.StartsWith("23:59:", trial.MenuTimerText.text);

        // Watching the video starts the trial. The countdown switches to the 10 min trial, read as
        // 10:00 or 09:59 depending on timing.
        Play("tap TrialPlane.OnClickTrialPlane", "tap TrialPlane.OnClickWatchAd");
        Assert.True(State.isTrial);
        Assert.True(trial.useButton.activeSelf);
        Assert.Matches("^00:(10:00|09:59)$", trial.MenuTimerText.text);

        // Using the trial plane and playing must put today's trial plane into the running round.
        Play("tap TrialPlane.OnClickUsePlane", "tap PreGameGUI.OnPlayButtonClick", "wait 1");
        Assert.Equal(GameManager.GameState.game, GameManager.instance.gameState);
        Assert.Same(trial.todayShopItem, ShopHandler.instance.shopItemToUse);
        Assert.Equal(trial.todayShopItem.name, PlaneController.instance.planeSprite.sprite.name);
    }

    [Fact]
    public void HolidayJetTrialLastsOneDayFromTheFirstStartThenEndsForGood()
    {
        // No setup, so this is a first start and the jet countdown shows a full day.
        Play("wait 1");
        USJetFreeTrial jet = USJetFreeTrial.instance;
        Assert.True(jet.trialPlaneGo.activeSelf);
        Assert.Matches("^(24:00:00|23:59:59)$", jet.MenuTimerText.text);

        Play("tap USJetFreeTrial.OnClickUSJetTrialPlane", "tap USJetFreeTrial.OnClickWatchAd");
        Assert.True(jet.useButton.activeSelf);
        Play("tap USJetFreeTrial.OnClickUsePlane");
        Assert.NotNull(Active<PreGameGUI>());
        Assert.Equal("USA Jet", PlayerPrefs.GetString("ShopItemToUse"));
        Assert.True(CameraFollow.instance.bgLayerUSPlane.activeSelf);
        Assert.True(CameraFollow.instance.celebration.activeSelf);

        Play("tap PreGameGUI.OnHomeButtonClick");
        // 86401 s is one day plus one second, just past the trial's end. On the next check the
        // trial ends and the Glider is back in use.
        State.gameStartTimeUSJet = Ago(86401);
        Play("wait 0.1");
        Assert.True(State.USJetTrialOver);
        Assert.False(State.isUSJetTrial);
        Assert.Equal("Glider", ShopHandler.instance.shopItemToUse.name);
        Assert.False(jet.trialPlaneGo.activeSelf);

        // The ended trial must stay over and hidden after a restart too.
        Launch();
        Play("wait 1");
        Assert.False(USJetFreeTrial.instance.trialPlaneGo.activeSelf);
        Assert.Equal("Glider", ShopHandler.instance.shopItemToUse.name);
    }

    // Each ProcessPurchase branch, from a purchase that the test itself pays.
    [Fact]
    public void PaidPacksAddTheirCoinsAndRemoveAdsAndSubscriptionsGiveVip()
    {
        // Each entry is the Purchaser method to tap, the product id to mark paid, and the coins
        // expected. The no-ads product adds 0.
        var packs = new (string buy, string id, int coins)[] {
            ("BuyConsumablePack1", Purchaser.kProductIDConsumablePack1, 1000), ("BuyConsumablePack2", Purchaser.kProductIDConsumablePack2, 2500),
            ("BuyConsumablePack3", Purchaser.kProductIDConsumablePack3, 6000), ("BuyConsumablePack4", Purchaser.kProductIDConsumablePack4, 15000),
            ("BuyConsumablePack5", Purchaser.kProductIDConsumablePack5, 100000), ("BuyConsumablePack6", Purchaser.kProductIDConsumablePack6, 25000),
            ("BuyNonConsumable", Purchaser.kProductIDNonConsumable, 0)};
        foreach (var (buy, id, coins) in packs)
        {
            // Coins and the ads flag are reset for every pack, so each pass measures one pack
            // alone. For example, pack 2 must give 7 + 2500 = 2507 coins.
            PlayerPrefs.SetInt("SPECIALPOINTS", 7);
            PlayerPrefs.SetString("AdsDisabled", "false");
            // Reapplies the reset ads flag so the no-ads button shows again before the buy. Every
            // paid pack, consumable or not, is expected to hide it.
            GameManager.instance.UpdateAdsCheck();
            Assert.True(MainMenuGUI.instance.noAdsGo.activeSelf);
            UnityPurchasing.MarkPaidForTest(id);
            Play("tap Purchaser." + buy);
            Assert.Equal(7 + coins, PlayerPrefs.GetInt("SPECIALPOINTS"));
            Assert.Equal("true", PlayerPrefs.GetString("AdsDisabled"));
            Assert.False(MainMenuGUI.instance.noAdsGo.activeSelf);
        }
        // None of the coin or no-ads products may grant VIP.
        Assert.False(State.isVIPSub);

        foreach (var (buy, id) in new[] {("BuySubscription", Purchaser.kProductIDSubscription),
            ("BuySubscriptionM", Purchaser.kProductIDSubscriptionM), ("BuySubscriptionY", Purchaser.kProductIDSubscriptionY)})
        {
            // A clean slate and restart for each subscription, so VIP from the previous pass
            // cannot make the next one pass.
            PlayerPrefs.DeleteAll();
            Launch();
            // Opens the subscription panel first so the test can check that a paid subscription
            // closes it.
            Play("tap Subscription.OnClickSubButton");
            UnityPurchasing.MarkPaidForTest(id);
            Play("tap Purchaser." + buy);
            Assert.True(State.isVIPSub);
            Assert.False(Subscription.instance.subPanel.activeSelf);
            Assert.False(MainMenuGUI.instance.noAdsGo.activeSelf);
            Assert.All(ShopHandler.instance.shopItems, item => Assert.True(item.unlocked));
            Assert.All(PlanesSelectorMenu.instance.lockGo, l => Assert.False(l.activeSelf));
            Assert.True(PlanesSelectorMenu.instance.playButton.activeSelf);
        }
        // VIP is kept; on the VIP tab a page becomes the plane in use with its ability.
        Launch();
        // VIP is set directly here. The check is about what a VIP page does when scrolled to, not
        // about buying.
        State.isVIPSub = true;
        Play("tap MainMenuGUI.OnShopButtonClick", "tap ShopGUI.OnClickPlanesTab", "tap PlanesSelectorMenu.OnClickPlanesVip", "tap SnapScroll.NextPage");
        // The second VIP page turns into the plane in use and turns on the booster ability,
        // recorded as VIP plane 2.
        Assert.Equal("Discovery", ShopHandler.instance.shopItemToUse.name);
        Assert.True(State.boosterPlaneSelected);
        Assert.Equal(2, State.vipPlaneSelected);
    }

    // The VIP daily bonus as the menu opens: none without VIP; on subscribing, then once a day.
    [Fact]
    public void VipGetsTheDailyBonusOnceADay()
    {
        // Fresh start: no coins and no bonus text before subscribing.
        MainMenuGUI mm = MainMenuGUI.instance;
        Assert.Equal(0, PlayerPrefs.GetInt("SPECIALPOINTS"));
        Assert.True(string.IsNullOrEmpty(mm.dailyBonusVipCoinsText.text));
        UnityPurchasing.MarkPaidForTest(Purchaser.kProductIDSubscription);
        Play("tap Subscription.OnClickSubButton", "tap Purchaser.BuySubscription", "wait 0.1");
        // Subscribing pays the 500-coin daily bonus at once and shows the bonus text in its second
        // colour.
        Assert.Equal(500, PlayerPrefs.GetInt("SPECIALPOINTS"));
        Assert.Equal(LocalizationManager.vipDailyCoinsBonusString, mm.dailyBonusVipCoinsText.text);
        Assert.Equal(mm.dailyBonusVipCoinsTextColors[1], mm.dailyBonusVipCoinsText.color);

        // A restart on the same day must not pay the bonus again.
        Launch();
        Assert.Equal(500, PlayerPrefs.GetInt("SPECIALPOINTS"));
        // The last bonus day is moved to yesterday, in the yyyy-MM-dd form. The next start pays a
        // second 500: 500 + 500 = 1000.
        PlayerPrefs.SetString("VipBonusDay", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
        Launch();
        Assert.Equal(1000, PlayerPrefs.GetInt("SPECIALPOINTS"));
    }

    [Fact]
    public void PlaneWithinLevelButAboveTheCoinsOpensTheNotEnoughCoinsPopup()
    {
        // Level 5 reaches Falcon, the third plane, but 299 coins are below its price. The power-up
        // shop's popup opens and nothing is spent or unlocked.
        StartWith(5, 299);
        Play("tap MainMenuGUI.OnShopButtonClick", "tap ShopGUI.OnClickPlanesTab", "tap ShopGUI.OnClickNextPlane",
            "tap ShopGUI.OnClickNextPlane", "tap ShopGUI.OnClickPlaneButton");
        Assert.Equal("Falcon", Shop.planeNameText.text);
        Assert.True(BuyPowerUps.instance.popupPanel.activeSelf);
        Assert.Equal(299, PlayerPrefs.GetInt("SPECIALPOINTS"));
        Assert.False(ShopHandler.instance.shopItems[2].unlocked);
        // The default "Glider" means a missing key also counts as the Glider still in use.
        Assert.Equal("Glider", PlayerPrefs.GetString("ShopItemToUse", "Glider"));
    }

    // The first real second after the first start reads a countdown of exactly one day.
    [Fact]
    public void DailyPlaneStaysPutOnAFullDayAndRotatesOnceADayIsOver()
    {
        Play("wait 1");
        // Restarting the day at this moment keeps today's plane unchanged and the next rotation
        // one full day (86400 s) away.
        State.gameStartTime = Ago(0);
        string today = State.todayShopItem;
        Play("wait 0.5");
        Assert.Equal(today, State.todayShopItem);
        Assert.Equal(86400f, State.timeForNewTrialPlane);

        // Seeded so that the new plane picked once the day is over is fixed and differs from
        // today's.
        UnityEngine.Random.InitState(3);
        State.planeTried = true;
        // 86405 s is past one day. The rotation moves the deadline on by a day, 86400 to 172800,
        // clears planeTried, and offers the new plane again.
        State.gameStartTime = Ago(86405);
        Play("wait 0.1");
        Assert.Equal(172800f, State.timeForNewTrialPlane);
        Assert.False(State.planeTried);
        Assert.NotEqual(today, State.todayShopItem);
        Assert.Same(TrialPlane.instance.todayShopItem, TrialPlane.instance.trailShopItems.Single(p => p.name == State.todayShopItem));
        Assert.True(TrialPlane.instance.trialPlaneGo.activeSelf);
    }

    [Fact]
    public void TrialEndsAfterTenMinutesAndItsVideoPaysOnlyOnce()
    {
        // The trial is started and its start time recorded.
        State.gameStartTime = Ago(10);
        Play("wait 1", "tap TrialPlane.OnClickTrialPlane", "tap TrialPlane.OnClickWatchAd", "tap TrialPlane.OnClickUsePlane");
        ulong started = State.trytime;
        // A second video during a running trial must not restart its clock.
        Play("tap PreGameGUI.OnHomeButtonClick", "tap TrialPlane.OnClickWatchAd");
        Assert.Equal(started, State.trytime);

        // Over on another screen than the menu (the pre-game one here).
        Play("tap MainMenuGUI.OnPlayButtonClick");
        // 601 s is past the 600 s trial. The trial is expected to end even while the pre-game
        // screen is showing.
        State.trytime = Ago(601);
        Play("wait 0.1");
        Assert.False(State.isTrial);
        Assert.Equal("Glider", ShopHandler.instance.shopItemToUse.name);
        Assert.False(TrialPlane.instance.trialPlaneGo.activeSelf);
        // After the trial has ended, watching the video again must not start another trial.
        Play("tap PreGameGUI.OnHomeButtonClick", "tap TrialPlane.OnClickWatchAd");
        Assert.False(State.isTrial);
    }
}
