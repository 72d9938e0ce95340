/*
 * Builds the whole game scene in code, in place of the engine's scene file, and Program.Main calls
 * it once before the frame loop starts. Load creates nine hidden roots, then hangs the screens,
 * singletons, shop planes, round templates and UI labels under them. Most of the wiring goes
 * through Place, which names a child after a public field and assigns it by reflection. Every
 * reference between scripts is set while all objects are still inactive, so no Awake or OnEnable
 * runs against a half-built scene. Only at the end does Load let Engine fill the remaining empty
 * fields and activate the roots in array order, leaving Prefabs hidden.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main scene, as the engine's scene file holds it: the game's objects with their components,
/// the references between the game's scripts, the inspector data and which objects start hidden.
/// Every root is built hidden, then given its empty UI fields (Engine.FillEmptyFields) and shown
/// in order, so each Awake and OnEnable finds what it needs. Returns the "GameManager" object.
/// </summary>
public static class MainScene
{
	// The shop planes in ShopItemProperties.planeId order, named as CameraFollow.changeBackground lists them.
	static readonly string[] planeNames = {"Glider", "Bell X", "Falcon", "Spit Fire", "Turbo Jet", "Stealth",
		"Lockheed", "F-35A", "Propel Man", "Jetliner", "Predator", "Concorde II", "Spider", "AH-64", "Discovery",
		"UFO", "Drone", "USA Jet", "Iron Bot", "Army Jet"};
	// The VIP tab's planes in page order (shield, booster, shock wave, flares, bullets), and the daily trial's planes.
	static readonly int[] vipPlaneIds = {18, 14, 15, 16, 19};
	/// <summary>
	/// Indexes into the shop planes: TrialPlane.trailShopItems becomes planes[10] (Predator)
	/// through planes[16] (Drone).
	/// </summary>
	static readonly int[] trialPlaneIds = {10, 11, 12, 13, 14, 15, 16};

	// The career missions, levels 1 to 50, one entry a level; "0" = the level has no such objective.
	// 1: seconds in the air, 2: power-ups collected, 3: missiles destroyed by flares (flares come at
	// level 8), 4: missiles destroyed, 5: coins collected.
	const string missionTime = "15 0 0 24 0 30 0 36 0 42 0 48 0 0 57 0 63 66 0 72 0 78 81 0 87 0 93 96 0 102 0 108 111 0 117 0 123 126 0 132 0 138 141 0 147 0 153 156 0 162";
	/// <summary>
	/// Same layout as missionTime, one entry per level: level 4's entry here is 1 power-up and
	/// level 9's is 2.
	/// </summary>
	const string missionPower = "0 0 0 1 0 1 0 1 2 0 2 0 0 2 0 2 0 3 3 0 3 0 3 3 0 4 0 4 4 0 4 0 5 5 0 5 0 5 5 0 6 0 6 6 0 6 0 6 7 0";
	/// <summary>
	/// The first nonzero entry is level 9's, after flares unlock at level 8
	/// (buy.flaresUnlocksAtLevel below).
	/// </summary>
	const string missionFlares = "0 0 0 0 0 0 0 0 1 0 0 1 0 1 0 1 0 1 0 2 2 0 2 0 2 2 0 2 0 3 3 0 3 0 3 3 0 3 0 4 4 0 4 0 4 4 0 4 0 5";
	/// <summary>
	/// Level 3 is the first with a missile objective, asking for 1.
	/// </summary>
	const string missionEvades = "0 0 1 0 2 0 2 0 0 0 3 0 4 0 0 4 5 0 5 0 6 6 0 6 0 7 7 0 8 0 8 8 0 9 0 9 10 0 10 0 11 11 0 11 0 12 12 0 13 0";
	/// <summary>
	/// Level 2 is the first with a coin objective, asking for 7.
	/// </summary>
	const string missionCoins = "0 7 0 0 13 0 17 0 0 23 0 0 29 0 33 0 37 0 41 43 0 47 0 51 53 0 57 0 61 63 0 67 0 71 73 0 77 0 81 83 0 87 0 91 93 0 97 0 101 103";

	/// <summary>
	/// The objective rows' colours: objColor gets {pending, done}, so index 0 is the grey of an
	/// open objective and index 1 the green of a met one.
	/// </summary>
	static readonly Color pending = new Color(0.6f, 0.6f, 0.6f), done = new Color32(18, 191, 84, 255);
	/// <summary>
	/// Reused for the multiplayer title ({lost, won}), the match HUD's plus and minus colours, and
	/// the game-over survival and time attack colours.
	/// </summary>
	static readonly Color lost = new Color32(255, 62, 52, 255), won = new Color32(117, 199, 36, 255);

	public static GameObject Load()
	{
		// Root creates each object inactive, and a hidden parent keeps its whole subtree inactive,
		// so none of the components added below wakes until the roots are activated at the end.
		GameObject gmGo = Root("GameManager");
		GameObject cameraGo = Root("Main Camera");
		GameObject shopCameraGo = Root("ShopCamera");
		GameObject shopPlanesGo = Root("ShopPlanes");
		GameObject itemsGo = Root("SpawnedItems");
		GameObject spawnersGo = Root("Spawners");
		GameObject sketchGo = Root("SketchLinesContainer");
		GameObject prefabsGo = Root("Prefabs");   // templates: this root stays hidden
		GameObject canvasGo = Root("Canvas");
		canvasGo.AddComponent<Canvas>();

		// The screens, in drawing order; all but the main menu start hidden.
		GameObject mmGo = Go("MainMenuGUI", canvasGo);
		// Hidden returns its argument, so each screen is created and hidden in one expression;
		// GUIManager's Show methods reactivate them later.
		GameObject preGo = Hidden(Go("PreGameGUI", canvasGo));
		GameObject preOGo = Hidden(Go("PreGameGUIO", canvasGo));
		GameObject mpGo = Hidden(Go("MultiPregame", canvasGo));
		GameObject hudGo = Hidden(Go("InGameGUI", canvasGo));
		GameObject hudCGo = Hidden(Go("InGameGUIC", canvasGo));
		GameObject omcGo = Hidden(Go("OneMoreChanceGUI", canvasGo));
		GameObject overGo = Hidden(Go("GameOverGUI", canvasGo));
		GameObject mgoGo = Hidden(Go("MultiGameOver", canvasGo));
		GameObject shopGo = Hidden(Go("ShopGUI", canvasGo));
		GameObject coinsGo = Hidden(Go("CoinsGUI", canvasGo));
		GameObject tutorialGo = Hidden(Go("TutorialGUI", canvasGo));
		GameObject pauseGo = Hidden(Go("PauseGUI", canvasGo));

		// The singletons on the GameManager object.
		gmGo.AddComponent<SaveManager>();
		// All of these share gmGo, so they wake together when that root, the first in the roots
		// array, is activated; the locals keep the ones wired further down.
		MissionManager missions = gmGo.AddComponent<MissionManager>();
		gmGo.AddComponent<ScoreHandler>();
		gmGo.AddComponent<ModeSelector>();
		LocalizationManager lm = gmGo.AddComponent<LocalizationManager>();
		GUIManager gui = gmGo.AddComponent<GUIManager>();
		GameManager gm = gmGo.AddComponent<GameManager>();
		gmGo.AddComponent<SoundsManager>();
		PlayerManager players = gmGo.AddComponent<PlayerManager>();
		gmGo.AddComponent<Timer>();
		ShopHandler shopHandler = gmGo.AddComponent<ShopHandler>();
		Settings settings = gmGo.AddComponent<Settings>();
		gmGo.AddComponent<Leaderboard>();
		BackHomeManager back = gmGo.AddComponent<BackHomeManager>();
		SpawnerManager spawners = gmGo.AddComponent<SpawnerManager>();
		ExplosionSpawner explosions = gmGo.AddComponent<ExplosionSpawner>();
		Purchaser purchaser = gmGo.AddComponent<Purchaser>();
		ShareManager share = gmGo.AddComponent<ShareManager>();
		RateManager rate = gmGo.AddComponent<RateManager>();
		gmGo.AddComponent<GetIpAddress>();
		GoogleMobileAdsDemoScript ads = gmGo.AddComponent<GoogleMobileAdsDemoScript>();
		Subscription subscription = gmGo.AddComponent<Subscription>();
		VipTest vipTest = gmGo.AddComponent<VipTest>();
		SpecialOffer offer = gmGo.AddComponent<SpecialOffer>();

		// Split makes one string per level: missionTime yields 50 entries, so index 0, "15", is
		// level 1's time objective and index 49, "162", is level 50's.
		missions.missionsObjectives1Time = missionTime.Split(' ');
		missions.missionsObjectives2Power = missionPower.Split(' ');
		missions.missionsObjectives3Flares = missionFlares.Split(' ');
		missions.missionsObjectives4Evades = missionEvades.Split(' ');
		missions.missionsObjectives5CoinPoints = missionCoins.Split(' ');
		share.shareMessageMainMenu = "Fly, swirl and dodge the missiles! https://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER";
		share.shareMessageGameOver = "I dodged the missiles for a score of ";
		rate.androidAppStoreUrl = "https://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER";
		rate.iOSAppStoreUrl = "https://itunes.apple.com/us/app/APP_NAME_PLACEHOLDER/idAPP_ID_PLACEHOLDER?ls=1&mt=8";

		// The 20 shop planes, seen by the shop camera.
		shopPlanesGo.transform.position = new Vector3(1000, 0, 0);
		// Sits on the shop planes' root, beside the PlanesSelectorMenu and VIPPlaneSelector added
		// further down.
		shopPlanesGo.AddComponent<ShopItemContainer1>();
		ShopItem[] planes = new ShopItem[planeNames.Length];
		Sprite[] planeSprites = new Sprite[planeNames.Length];
		// Plane i sits 3 units along x from the root, costs 150·i, unlocks at level 2i+1 and gets
		// speed 2+0.1i and steering 180+5i; for i = 3 (Spit Fire) that is world x 1009, 450 coins,
		// level 7, speed 2.3 and steering 195. Glider, at index 0, is free, unlocks at level 1 and
		// is unlocked by default.
		for (int i = 0; i < planeNames.Length; i++) {
			GameObject plane = Go(planeNames[i], shopPlanesGo);
			plane.transform.localPosition = new Vector3(3 * i, 0, 0);
			SpriteRenderer renderer = plane.AddComponent<SpriteRenderer>();
			// One sprite serves both the renderer and planeSprites, which the multiplayer pre-game
			// receives to show the planes.
			renderer.sprite = planeSprites[i] = Spr(planeNames[i]);
			planes[i] = plane.AddComponent<ShopItem>();
			planes[i].sprite = renderer;
			planes[i].price = 150 * i;
			planes[i].unlocksAtLevel = i == 0 ? 1 : 2 * i + 1;
			planes[i].unlockedByDefault = i == 0;
			ShopItemProperties properties = plane.AddComponent<ShopItemProperties>();
			properties.planeId = i;
			properties.sprite = renderer;
			properties.SpeedMultiplier = 2f + 0.1f * i;
			properties.steeringPower = 180f + 5f * i;
		}
		// shopItems stays in planeId order, so planes[id] and planeNames[id] describe the same
		// plane throughout Load.
		shopHandler.shopItems = planes;
		shopHandler.defaultItem = planes[0];
		// Ten units above the shop planes' root, far from the round's camera over the origin, so
		// each camera sees only its own set of objects.
		shopCameraGo.transform.position = new Vector3(1000, 10, 0);
		shopCameraGo.AddComponent<Camera>();
		shopCameraGo.AddComponent<ShopCamera>();

		// Templates of what a round spawns.
		GameObject planePrefab = Go("Plane", prefabsGo);
		// Coin.OnTriggerEnter collects only for objects tagged "Player", so the plane template
		// must carry this tag.
		planePrefab.tag = "Player";
		planePrefab.AddComponent<Collider>().radius = 0.5f;
		planePrefab.AddComponent<Plane>();
		planePrefab.AddComponent<PlaneController>().planeSprite = planePrefab.AddComponent<SpriteRenderer>();
		planePrefab.AddComponent<GameObjTransform>();
		// Go returns the new child, so this one line builds the path Plane/Trail/SketchLine.
		GameObject sketchLine = Go("SketchLine", Go("Trail", planePrefab));
		sketchLine.AddComponent<SketchFadeEffect>().sprite = sketchLine.AddComponent<SpriteRenderer>();
		// Item gives each template a sprite named like it and a Collider of the given radius: 0.4
		// for missiles, 0.5 for pick-ups, 0.2 for bullets.
		GameObject missile = Item("Missile", prefabsGo, 0.4f);
		missile.AddComponent<Missile>();
		GameObject coin = Item("Coin", prefabsGo, 0.5f);
		coin.AddComponent<Coin>();
		coin.AddComponent<Rotator>().y = 3f;
		GameObject booster = Item("SpeedBooster", prefabsGo, 0.5f);
		booster.AddComponent<SpeedBooster>();
		GameObject shockWave = Item("ShockWave", prefabsGo, 0.5f);
		shockWave.AddComponent<ExpandPlayerTrigger>();
		GameObject ammo = Item("Ammo", prefabsGo, 0.5f);
		ammo.AddComponent<FirePlayerBullets>();
		GameObject shield = Item("Shield", prefabsGo, 0.5f);
		shield.AddComponent<ShieldPickUp>();
		// The same four templates, in this order, become the bonus spawner's prefabs below.
		foreach (GameObject bonus in new[] {booster, shockWave, ammo, shield}) {
			bonus.AddComponent<ConstantRotation>();
		}
		GameObject bullet = Item("Bullet", prefabsGo, 0.2f);
		bullet.AddComponent<Bullet>();
		GameObject explosion = Go("Explosion", prefabsGo);
		explosion.AddComponent<ParticleSystem>();
		explosion.AddComponent<SelfDestroy>().destructionTime = 1.5f;
		explosions.explosionEffect = explosion;
		// PlayerManager receives the plane and bullet templates, which stay under the hidden
		// Prefabs root.
		players.planePrefab = planePrefab;
		players.bulletPrefab = bullet;

		// The round's world: camera over the plane, spawned items, spawners, sketch lines.
		cameraGo.tag = "MainCamera";
		cameraGo.transform.position = new Vector3(0, 20, 0);
		cameraGo.AddComponent<Camera>();
		cameraGo.AddComponent<CameraFollow>();
		itemsGo.AddComponent<SpawnedItemsContainer>();
		// ClearAllItems destroys every child of this object, so spawned items must be parented
		// here to be cleared between rounds.
		itemsGo.AddComponent<ItemDestroyer>();
		sketchGo.AddComponent<SketchLinesContainer>();
		// Arguments after the template kind are spawnInterval and maxItems: coins 2 and 6,
		// missiles 6 and 3, bonuses 7 and 2, the bonus spawner drawing from four templates.
		spawners.coinspawner = Spawner("CoinSpawner", spawnersGo, SpawnInPlaneRadius.ObjectTypeSpawn.coin, 2f, 6, coin);
		spawners.missilespawner = Spawner("MissileSpawner", spawnersGo, SpawnInPlaneRadius.ObjectTypeSpawn.missile, 6f, 3, missile);
		spawners.bonusspawner = Spawner("BonusSpawner", spawnersGo, SpawnInPlaneRadius.ObjectTypeSpawn.bonus, 7f, 2, booster, shockWave, ammo, shield);

		// Main menu, with the mode scroll, its popups, settings, offers and trials.
		MainMenuGUI mm = mmGo.AddComponent<MainMenuGUI>();
		mm.gmads = ads;
		mm.dailyBonusVipCoinsTextColors = new[] {Color.white, Color.yellow};
		// Four children named after MainMenuGUI fields, each holding a component of that field's
		// type, or the child itself for a GameObject field.
		Place(mm, mmGo, "gamesPlayedText", "gameVersion", "dailyBonusVipCoinsText", "Logo");
		mm.gamesPlayedText.text = "GAMES PLAYED: ";
		mm.gameVersion.gameObject.AddComponent<TextFadeOutEffect>().text = mm.gameVersion;
		mm.dailyBonusVipCoinsText.gameObject.AddComponent<FadeEffectText>().FadeTimer = 1f;
		mm.Logo.gameObject.AddComponent<Shine>();
		// LocalizationManager gets the very Image the menu shows, with the title sprites indexed 0
		// English, 1 Chinese, 2 Japanese, 3 Korean, 4 Russian.
		lm.TitleImageRef = mm.Logo;
		lm.TitleImageLocalisedList = new[] {Spr("TitleEnglish"), Spr("TitleChinese"), Spr("TitleJapanese"), Spr("TitleKorean"), Spr("TitleRussian")};
		GameObject playButton = Go("PlayButton", mmGo);
		playButton.AddComponent<Button>();
		playButton.AddComponent<PulsateGameObj>().gameObj = playButton;
		// Place returns the popupPanel child, which is hidden; the next line puts its three texts
		// under it, so they appear and disappear with it.
		GameObject popup = Hidden(Place(mm, mmGo, "popupPanel"));
		Place(mm, popup, "popupPanelTitleText", "popupPanelBodyText", "okayText");
		Place(mm, Hidden(Go("NoVideoAdPanel", mmGo)), "noAdText");
		SnapScroll modeScroll = Go("ModeScroll", mmGo).AddComponent<SnapScroll>();
		modeScroll.scrollContent = ScrollContent.gameModes;
		modeScroll.content = Rect("content", modeScroll.gameObject);
		foreach (string mode in new[] {"careerModeText", "multiplayerModeText", "survivalModeText", "timeattackModeText"}) {
			// Each mode label lives on its own scroll page: "careerModeText" becomes the child of
			// a page named "careerModePage" under the scroll content.
			Place(mm, Go(mode.Replace("Text", "Page"), modeScroll.content.gameObject), mode);
		}
		GameObject settingsPanel = Hidden(Go("SettingsGUI", mmGo));
		settings.settingsGUI = settingsPanel;
		settings.controllerSelected = new[] {Go("StickSelected", settingsPanel), Go("NoStickSelected", settingsPanel)};
		// Hidden at start; SpecialOffer gets both the button and the panel, and BackHomeManager
		// gets the panel as well.
		offer.offerButton = Hidden(Place(offer, mmGo, "offerButton"));
		GameObject offerPanel = Hidden(Place(offer, mmGo, "offerPanel"));
		Place(offer, offerPanel, "coinsText1", "coinsText2", "costText1", "costText2", "validForTodayText");
		GameObject subPanel = Hidden(Place(subscription, mmGo, "subPanel"));
		Place(subscription, subPanel, "weeklyText", "monthlyText", "yearlyText", "freeTrialText", "mostPopularText",
			"getAllPlanesText", "dailyCoinsText", "removeAdsText", "startNowText", "cancelText");
		Place(vipTest, mmGo, "vipText");

		// The trials' logic runs in every state (a trial ends once no round is in play); their
		// button and panel belong to the main menu.
		TrialPlane trial = Go("TrialPlane", canvasGo).AddComponent<TrialPlane>();
		trial.defaultItem = planes[0];
		// ConvertAll maps each id in trialPlaneIds to the ShopItem at that index, so the ids must
		// stay below planeNames.Length.
		trial.trailShopItems = System.Array.ConvertAll(trialPlaneIds, id => planes[id]);
		// planes[13] is AH-64.
		trial.todayShopItem = planes[13];
		trial.menuUI = mmGo;
		// Two-slot arrays whose entries stay null here.
		trial.previewShopItemImg = new Image[2];
		trial.heliBlades = new GameObject[2];
		trial.droneBlades = new GameObject[2];
		trial.ufoLights = new GameObject[2];
		// The inner Place returns the trialPlaneGo child, so the two timer texts end up inside it;
		// the trial panel line below nests the same way.
		Place(trial, Place(trial, mmGo, "trialPlaneGo"), "MenuTimerText", "freeTrialText");
		Place(trial, Hidden(Place(trial, mmGo, "trialPanel")), "panelTimerText", "useButton", "tryThisPlaneText",
			"tryThisPlaneForText", "mins10Text", "offerEndsInText", "afterShortVideoAdText", "startFreeTrialText", "selectThisPlaneText");
		USJetFreeTrial usJet = Go("USJetFreeTrial", canvasGo).AddComponent<USJetFreeTrial>();
		usJet.defaultItem = planes[0];
		// planes[17] is USA Jet.
		usJet.trialShopItem = planes[17];
		usJet.menuUI = mmGo;
		Place(usJet, Place(usJet, mmGo, "trialPlaneGo"), "MenuTimerText", "offerEndsText", "tryNowForText", "freeText");
		Place(usJet, Hidden(Place(usJet, mmGo, "trialPanel")), "panelTimerText", "useButton", "fourthOfJulyText",
			"tryThisPlaneFor24HrsText", "offerEndsInText", "startFreeTrialText", "afterShortVideoText", "selectThisPlaneText");

		// The pre-game screens: career objectives, and survival / time attack. One tips list for both,
		// which LocalizationManager fills.
		List<string> tips = new List<string>(new string[32]);
		PreGameGUI[] preGames = {preGo.AddComponent<PreGameGUI>(), preOGo.AddComponent<PreGameGUI>()};
		foreach (PreGameGUI pre in preGames) {
			// Both screens hold the same list object, 32 null entries long, so filling it once
			// serves both.
			pre.tips = tips;
			pre.ObjTickObjects = new List<Image>(new Image[5]);
			pre.missionsText = new List<Text>(new Text[5]);
			pre.objPosImgs = new Image[10];
			pre.objImages = new Image[5];
			pre.objColor = new[] {pending, done};
		}
		// Only the career screen gets a tip heading, and LocalizationManager holds that same Text.
		Place(preGames[0], preGo, "tipHeadingText");
		lm.PreGameTipHeadingText = preGames[0].tipHeadingText;

		// The round's HUDs: survival / time attack / multiplayer, and career.
		TutorialGUI tutorial = tutorialGo.AddComponent<TutorialGUI>();
		tutorial.pageImages = new GameObject[8];
		InGameGUI[] huds = {hudGo.AddComponent<InGameGUI>(), hudCGo.AddComponent<InGameGUI>()};
		Button[] flareButtons = new Button[2];
		Text[] flareCounts = new Text[2];
		// Index 0 is the survival, time attack and multiplayer HUD, index 1 the career HUD; every
		// array filled in this loop follows that order.
		for (int i = 0; i < 2; i++) {
			InGameGUI hud = huds[i];
			GameObject go = hud.gameObject;
			hud.TutorialScreen = tutorialGo;
			hud.objPosImgs = new Image[10];
			hud.objImages = new Image[5];
			hud.objColor = new[] {pending, done};
			Place(hud, go, "objIndicatorGo").AddComponent<Animator>();
			// The level-up panel is hidden, and its four texts sit inside it; BackHomeManager
			// later gets the career HUD's panel.
			Place(hud, Hidden(Place(hud, go, "levelUpOrContinueGo")), "objCompletedText", "doYouWantToContinueText", "continueText", "levelUpText");
			Place(hud, go, "pauseButton", "scoreText1", "plusText");
			hud.plusText.gameObject.AddComponent<Plus10Text>().scoreText = hud.scoreText1;
			Hidden(Place(hud, go, "quitWarningText"));
			Place(hud, Hidden(Place(hud, go, "multiGo")), "multiTimerText");
			// The career HUD's button is "FlareButton" and the other's "FlareButtonNC", matching
			// PlayerManager's FlareButton and FlareButtonNC fields below.
			GameObject flare = Go(i == 1 ? "FlareButton" : "FlareButtonNC", go);
			flareButtons[i] = flare.AddComponent<Button>();
			flareCounts[i] = Txt("FlareCount", flare);
		}
		// Only the career HUD gets the objective-complete text.
		Txt("ObjectiveCompleteText", hudCGo).gameObject.AddComponent<ObjectiveCompleteText>();
		players.FlareButton = flareButtons[1];
		players.flareCountText = flareCounts[1];
		players.FlareButtonNC = flareButtons[0];
		players.flareCountTextNC = flareCounts[0];
		back.levelUpPanel = huds[1].levelUpOrContinueGo;

		// The match HUD (shown by InGameGUI in multiplayer) keeps the match score.
		GameObject multiGo = huds[0].multiGo;
		// multiGo is hidden inside the non-career HUD, so this component does not wake until that
		// HUD is shown and multiGo is made visible.
		MultiGameManager match = multiGo.AddComponent<MultiGameManager>();
		// Score arrays of 61 and 60 slots, zero-filled.
		match.playerSecsScore = new int[61];
		match.oppSecsScore = new int[60];
		match.MatchRequestDetails = new MatchRequestDetails();
		Place(match, multiGo, "playerWrittenScoreText", "oppWrittenScoreText");
		// Each plus notice is tied to the score label placed just before it, so those labels must
		// exist first.
		match.playerPlusScoreText = PlusScore("playerPlusScoreText", multiGo, match.playerWrittenScoreText);
		match.oppPlusScoreText = PlusScore("oppPlusScoreText", multiGo, match.oppWrittenScoreText);

		// Multiplayer pre-game: bet, connection and coin popups, matchmaking, match details.
		// The connection check runs each time the multiplayer screen opens.
		MultiPregame mp = mpGo.AddComponent<MultiPregame>();
		mp.checkNetConn = mpGo.AddComponent<CheckNetConn>();
		mp.multiGameManager = match;
		// A MatchRequestDetails of its own, a separate object from the one given to match above.
		mp.matchRequestDetails = new MatchRequestDetails();
		mp.oppSecsScore = new int[60];
		mp.minCoins = 100;
		mp.planeSprites = planeSprites;
		mp.playerPlaneExtras = new GameObject[3];
		mp.oppPlaneExtras = new GameObject[3];
		// Each popup is hidden, with its texts inside it.
		Place(mp, Hidden(Place(mp, mpGo, "coinsPopup")), "coinsPopupTitleText", "coinsPopupInfoText", "coinsPopupOkText", "coinsPopupBuyText");
		Place(mp, Hidden(Place(mp, mpGo, "connPopup")), "connPopupTitleText", "connPopupInfoText", "connPopupOkText");
		GameObject matchMaking = Hidden(Place(mp, mpGo, "matchMakingGo"));
		// checkPlayerGo and onMatchGo both sit inside the hidden matchmaking object, so they show
		// only with it.
		Place(mp, Place(mp, matchMaking, "checkPlayerGo"), "checkPlayerText", "checkPlayerLoadingGo");
		Place(mp, Place(mp, matchMaking, "onMatchGo"), "matchStartsInText", "matchFoundText", "betValueText", "playerPlaneImage",
			"oppPlaneImage", "playerIdTextMD", "opponentIdText", "playerCountryText", "oppCountryText", "playerPicMD", "oppPic");
		MultiProfile profile = mpGo.AddComponent<MultiProfile>();
		Place(profile, Hidden(Place(profile, mpGo, "lostPopup")), "lostPopupTitleText", "lostPopupInfoText", "lostPopupOkText");

		MultiGameOver mgo = mgoGo.AddComponent<MultiGameOver>();
		mgo.multiPregame = mp;
		mgo.multiGameManager = match;
		mgo.gmads = ads;
		// Index 0 is the lost colour, index 1 the won colour.
		mgo.titleTextColors = new[] {lost, won};
		mgo.playerPlaneExtras = new GameObject[3];
		mgo.oppPlaneExtras = new GameObject[3];

		// One more chance: a popup with its countdown for each of the three deaths.
		OneMoreChanceGUI omc = omcGo.AddComponent<OneMoreChanceGUI>();
		omc.gads = ads;
		// The one-more-chance screen gets both HUDs' pause buttons, so it can hide whichever HUD
		// is beneath it.
		omc.pauseBtn = huds[0].pauseButton.gameObject;
		omc.pauseBtn2 = huds[1].pauseButton.gameObject;
		// One popup per death, named after OneMoreChanceGUI's FDPopup, SDPopup and TDPopup fields.
		GameObject[] deathPopups = {Place(omc, omcGo, "FDPopup"), Place(omc, omcGo, "SDPopup"), Place(omc, omcGo, "TDPopup")};
		// ConvertAll hides each popup and adds a CountDown to it; the first goes to countd, the
		// second to countd2, the third to countd3.
		CountDown[] countDowns = System.Array.ConvertAll(deathPopups, p => Hidden(p).AddComponent<CountDown>());
		omc.countd = countDowns[0];
		omc.countd2 = countDowns[1];
		omc.countd3 = countDowns[2];
		GameObject noCoinsPopup = Hidden(Place(omc, omcGo, "noCoinsPopup"));
		Place(omc, omcGo, "continuePlayingText", "extaLifeText", "noVideosText");
		GameObject continueButton = Place(omc, omcGo, "continueButton");
		// LocalizationManager holds the very Text objects the screen shows, so its strings land on
		// them, and the label loop below skips these fields as already set.
		lm.OMCThankyouVideoText = omc.continuePlayingText;
		lm.OMCExtraLifeText = omc.extaLifeText;
		lm.OMCNoVideosText = omc.noVideosText;
		back.notEnoughCoinsOMCPopup = noCoinsPopup;

		// The shop: the container's child 0 is the power-ups panel, child 1 the planes panel (the
		// regular planes group with ShopGUI's plane on show, the VIP tab); the not-enough-coins
		// popup beside them. BuyPowerUps sits on the screen, which stays up while its popup shows.
		ShopGUI shopGui = shopGo.AddComponent<ShopGUI>();
		GameObject container = Go("shopItemContainer", shopGo);
		container.AddComponent<ShopItemContainer>();
		// Creation order fixes the children's indexes: PowerUpsPanel is created first, so it is
		// child 0, and PlanesPanel is child 1; swapping these two lines would swap the panels.
		GameObject powerUps = shopGui.powerUpsPanel = Go("PowerUpsPanel", container);
		// Hidden, so the shop opens on the power-ups panel.
		GameObject planesPanel = shopGui.planesPanel = Hidden(Go("PlanesPanel", container));
		GameObject regularPlanes = Go("RegularPlanes", planesPanel);
		Place(shopGui, regularPlanes, "planeNameText", "priceText", "speedText", "steeringText", "planeButtonText", "inUseGo");
		BuyPowerUps buy = shopGo.AddComponent<BuyPowerUps>();
		buy.flaresUnlocksAtLevel = 8;
		// Five entries in each list; entry 1 of the shield lists is a cost of 100 and an unlock
		// level of 10.
		buy.shieldCost = new List<int> {50, 100, 200, 400, 800};
		buy.boosterCost = new List<int> {50, 100, 200, 400, 800};
		buy.ammoCost = new List<int> {50, 100, 200, 400, 800};
		buy.shieldUpgradesUnlocksAtLevel = new List<int> {3, 10, 20, 30, 40};
		buy.boosterUpgradeUnlocksAtLevel = new List<int> {3, 12, 22, 32, 42};
		buy.ammoUpgradeUnlocksAtLevel = new List<int> {3, 14, 24, 34, 44};
		buy.speedBoosterTimerIncreUpgradeIconsImage = new List<int> {10, 13, 16, 19, 22};
		buy.shieldUpgradeDots = new List<Image>(new Image[5]);
		buy.boosterUpgradeDots = new List<Image>(new Image[5]);
		buy.ammoUpgradeDots = new List<Image>(new Image[5]);
		foreach (string item in new[] {"Flare", "Shield", "Booster", "Ammo"}) {
			// For "Flare" this places a "flare" child with "flareButtonText" inside it, plus
			// "unlockFlareText", "coinImageFlare" and "multiplierFlareText" on the power-ups
			// panel.
			Place(buy, Place(buy, powerUps, item.ToLower()), item.ToLower() + "ButtonText");
			Place(buy, powerUps, "unlock" + item + "Text", "coinImage" + item, "multiplier" + item + "Text");
		}
		buy.shopItemContainer = container;
		// BackHomeManager gets this same popup.
		GameObject shopPopup = Hidden(Place(buy, shopGo, "popupPanel"));
		back.notEnoughCoinsShopPopup = shopPopup;

		// The planes tab's regular and VIP groups; their logic sits with the shop planes.
		GameObject planesVip = Go("planesVip", planesPanel);
		PlanesSelectorMenu selector = shopPlanesGo.AddComponent<PlanesSelectorMenu>();
		selector.planes = new[] {regularPlanes};
		selector.planesVip = planesVip;
		// Tab 0 is the regular planes, tab 1 the VIP planes.
		selector.buttonTabs = new[] {Go("PlanesTab", planesPanel).AddComponent<Image>(), Go("VipPlanesTab", planesPanel).AddComponent<Image>()};
		Place(selector, planesVip, "playButton");
		SnapScroll vipScroll = Go("VipScroll", planesVip).AddComponent<SnapScroll>();
		vipScroll.scrollContent = ScrollContent.vipPlanes;
		vipScroll.content = Rect("content", vipScroll.gameObject);
		selector.snapScroll = vipScroll;
		// Each VIP page is named after its plane and holds a "Lock" child; the first, id 18, gives
		// Iron Bot/Lock. The array of locks keeps the page order.
		selector.lockGo = System.Array.ConvertAll(vipPlaneIds, id => Go("Lock", Go(planeNames[id], vipScroll.content.gameObject)));
		VIPPlaneSelector vipSelector = shopPlanesGo.AddComponent<VIPPlaneSelector>();
		// The same ids in the same order, so lock i and VIP plane i belong together.
		vipSelector.vipPlanes = System.Array.ConvertAll(vipPlaneIds, id => planes[id]);
		Place(vipSelector, planesVip, "abilityText", "vipAccessText");

		// The coin shop, with the store's "contacting" popup.
		CoinsGUI coins = coinsGo.AddComponent<CoinsGUI>();
		coins.shopItemContainer = container;
		coins.panel = Go("panel", coinsGo).AddComponent<GridLayoutGroup>();
		coins.shopItemTitle = new List<Text>(new Text[5]);
		coins.shopItemPrice = new List<Text>(new Text[5]);
		// The store's "contacting" image starts hidden, with its text and OK button inside it.
		GameObject contacting = Hidden(Go("citsImage", coinsGo));
		// These Purchaser fields are non-public, so SetPrivate assigns them by reflection.
		SetPrivate(purchaser, "coinsGUI", coins);
		SetPrivate(purchaser, "citsImage", contacting);
		SetPrivate(purchaser, "citsImageText", Txt("citsImageText", contacting));
		SetPrivate(purchaser, "citsImageOkBtn", Go("citsImageOkBtn", contacting).AddComponent<Button>());

		// Game over: score or time panel, missions with ticks, unlock notices, the game ad banner.
		GameOverGUI over = overGo.AddComponent<GameOverGUI>();
		over.gmads = ads;
		over.buyPowerUps = buy;
		over.survivalColor = lost;
		over.timeAttackColor = won;
		// The same colour values as done above.
		over.green = new Color32(18, 191, 84, 255);
		over.orange = new Color32(255, 152, 0, 255);
		over.ObjTickObjects = new List<Image>(new Image[5]);
		over.missionsText = new List<Text>(new Text[5]);
		// shopItem2 through shopItem15 get planes[1] (Bell X) through planes[14] (Discovery); each
		// field is looked up by name as a public field.
		for (int i = 2; i <= 15; i++) {
			typeof(GameOverGUI).GetField("shopItem" + i).SetValue(over, planes[i - 1].gameObject);
		}
		GameObject scorePanel = Place(over, overGo, "scorePanel");
		Place(over, scorePanel, "scoreText", "highScoreText");
		GameObject timePanel = Place(over, overGo, "timePanel");
		Place(over, timePanel, "timeText", "bestTimeText", "stimeText", "sbestTimeText", "ssecs1Text", "ssecs2Text");
		Place(over, overGo, "newItemsUnlockedText", "freeCoinsText", "rewardText");
		over.rewardText.gameObject.AddComponent<TextFadeInEffect>().text = over.rewardText;
		lm.GameOverNewItemsUnlockedText = over.newItemsUnlockedText;
		lm.GameOverGetFreeCoinsText = over.freeCoinsText;
		// The banner lives on the game-over screen, so its Awake waits until that screen is first
		// shown.
		Go("GameAd", overGo).AddComponent<GameAd>();

		PauseGUI pause = pauseGo.AddComponent<PauseGUI>();

		// LocalizationManager's other labels, each on the screen or popup its name belongs to.
		var labelPlaces = new (string prefix, GameObject parent)[] {
			("MainMenu", mmGo), ("Popup", popup), ("options", settingsPanel), ("sound", settingsPanel), ("control", settingsPanel),
			("tutorialText", settingsPanel), ("TimeText", timePanel), ("BestTime", timePanel), ("TimeSecs", timePanel),
			("PreGame", preGo), ("Mode", preOGo), ("InGame", hudCGo), ("GameOverScore", scorePanel), ("GameOverHighScore", scorePanel),
			("GameOver", overGo), ("mission", overGo), ("pause", pauseGo), ("CoinsGUI", coinsGo), ("Tutorial", tutorialGo),
			("ShopPopup", shopPopup), ("ShopWarning", shopPopup), ("ShopGetFree", shopPopup), ("ShopVIP", planesVip),
			("ShopRightLockedVIP", planesVip), ("ShopPlaneName", regularPlanes), ("ShopPlane", planesPanel), ("ShopRightLocked", regularPlanes),
			("ShopPrice", regularPlanes), ("ShopSpeed", regularPlanes), ("ShopRotation", regularPlanes), ("ShopSpecial", planesPanel), ("Shop", powerUps),
			("OMCFirst", deathPopups[0]), ("OMCSecond", deathPopups[1]), ("OMCThird", deathPopups[2]), ("OMCNoCoins", noCoinsPopup),
			("OMCContinue", continueButton), ("OMC", omcGo)};
		// Each public Text field of LocalizationManager that is still null gets a child under the
		// parent of the first prefix its name starts with. More specific prefixes come before
		// shorter ones, such as "ShopPlaneName" before "ShopPlane" and "GameOverScore" before
		// "GameOver"; moving the shorter one first would send those labels to the wrong screen.
		// Fields set earlier, such as OMCExtraLifeText, are skipped.
		foreach (FieldInfo field in typeof(LocalizationManager).GetFields()) {
			if (field.FieldType == typeof(Text) && field.GetValue(lm) == null) {
				foreach (var place in labelPlaces) {
					// The comparison is ordinal and case-sensitive, so a field named "soundText"
					// matches "sound" but never "Sound".
					if (field.Name.StartsWith(place.prefix)) {
						Place(lm, place.parent, field.Name);
						break;
					}
				}
			}
		}

		// Always on the canvas: the on-screen stick, the off-screen item icons, the VIP planes' power buttons.
		Controller controller = Go("Controller", canvasGo).AddComponent<Controller>();
		// The stick is hidden at start, with its centre and knob inside it.
		controller.MainController = Hidden(Go("MainController", controller.gameObject));
		controller.center = Go("center", controller.MainController).transform;
		controller.stick = Go("stick", controller.MainController).transform;
		FollowIcons icons = Go("FollowIcons", canvasGo).AddComponent<FollowIcons>();
		// The icon templates sit under the hidden Prefabs root, so they never show themselves;
		// FollowIcons makes copies of them under its own object.
		icons.coinIcon = Go("CoinIcon", prefabsGo);
		icons.missileIcon = Go("MissileIcon", prefabsGo);
		icons.bonusIcon = Go("BonusIcon", prefabsGo);
		foreach (GameObject icon in new[] {icons.coinIcon, icons.missileIcon, icons.bonusIcon}) {
			icon.AddComponent<Image>();
		}
		InGameVipButtons vipButtons = Go("InGameVipButtons", canvasGo).AddComponent<InGameVipButtons>();
		foreach (string button in new[] {"shieldButton", "boosterButton", "shockwaveButton"}) {
			// Each power button starts hidden; InGameVipButtons shows the one that belongs to the
			// chosen plane.
			Hidden(Place(vipButtons, vipButtons.gameObject, button));
		}

		// The references between the game's scripts.
		gm.coinsGUI = coins;
		gm.gameOverGUI = over;
		gm.mainMenuGUI = mm;
		gm.gads = ads;
		// These must be set before gmGo is activated: GUIManager.Awake copies shopGUI and
		// coinshopGUI into ShopGUI.instance and CoinsGUI.instance, which would stay null if
		// assigned later.
		gui.mainMenuGUI = mm;
		gui.preGameGUI = preGames[0];
		gui.preGameGUIO = preGames[1];
		gui.multiPregame = mp;
		gui.inGameGUI = huds[0];
		gui.inGameGUIC = huds[1];
		gui.pauseGUI = pause;
		gui.tutorialGUI = tutorial;
		gui.oneMoreChanceGUI = omc;
		gui.coinshopGUI = coins;
		gui.shopGUI = shopGui;
		gui.gameOverGUI = over;
		gui.multiGameOver = mgo;
		back.gm = gm;
		back.spOfferPanel = offerPanel;
		// trial.trialPanel was filled by Place above, so it has to be read after that call.
		back.trailOfferPanel = trial.trialPanel;
		back.usJetPanel = subPanel;

		GameObject[] roots = {gmGo, cameraGo, shopCameraGo, shopPlanesGo, itemsGo, spawnersGo, sketchGo, prefabsGo, canvasGo};
		// Runs over every root, Prefabs included, before any root is activated, so the templates
		// and every Awake find their fields filled.
		foreach (GameObject root in roots) {
			Engine.FillEmptyFields(root);
		}
		// Roots wake in array order, GameManager first and Canvas last, so the singletons' Awake
		// has run before any screen's Awake or OnEnable.
		foreach (GameObject root in roots) {
			// Prefabs stays hidden, so the templates never wake or update on their own.
			if (root != prefabsGo) {
				root.SetActive(true);
			}
		}
		return gmGo;
	}

	/// <summary>
	/// A root that starts inactive, so components added to it or its children wait to wake.
	/// </summary>
	static GameObject Root(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	static GameObject Go(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		// Passing false keeps the new child's local transform at its defaults instead of adjusting
		// it to keep the world position.
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	static GameObject Hidden(GameObject go)
	{
		// Returns the same object so calls can nest, such as Hidden(Place(...)).
		go.SetActive(false);
		return go;
	}

	static Text Txt(string name, GameObject parent)
	{
		return Go(name, parent).AddComponent<Text>();
	}

	/// <summary>
	/// A sprite that carries only a name, enough for code that tells sprites apart by name.
	/// </summary>
	static Sprite Spr(string name)
	{
		Sprite sprite = new Sprite();
		sprite.name = name;
		return sprite;
	}

	static RectTransform Rect(string name, GameObject parent)
	{
		// Created with a RectTransform from the start, because SnapScroll.content needs one.
		GameObject go = new GameObject(name, typeof(RectTransform));
		go.transform.SetParent(parent.transform, false);
		return go.GetComponent<RectTransform>();
	}

	/// <summary>
	/// For each named field of owner: a child of parent named after the field, handed to the field
	/// (the child itself for a GameObject field, else a component of the field's type on it).
	/// Returns the last child.
	/// </summary>
	static GameObject Place(Component owner, GameObject parent, params string[] fields)
	{
		// With no field names the loop never runs and null is returned.
		GameObject go = null;
		foreach (string name in fields) {
			// GetField finds only public instance fields; for a misspelt or non-public name it
			// returns null, and the SetValue below then throws, stopping Load.
			FieldInfo field = owner.GetType().GetField(name);
			go = Go(name, parent);
			// A GameObject field gets the child itself; any other field type gets a new component
			// of that type on the child, so the field's type must be a component.
			field.SetValue(owner, field.FieldType == typeof(GameObject) ? (object)go : go.AddComponent(field.FieldType));
		}
		return go;
	}

	static void SetPrivate(Component owner, string name, object value)
	{
		// As with Place, an unknown name makes GetField return null and SetValue throw.
		owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner, value);
	}

	/// <summary>
	/// A template with a sprite named after it and a Collider of the given radius.
	/// </summary>
	static GameObject Item(string name, GameObject parent, float radius)
	{
		GameObject go = Go(name, parent);
		go.AddComponent<SpriteRenderer>().sprite = Spr(name);
		go.AddComponent<Collider>().radius = radius;
		return go;
	}

	/// <summary>
	/// Creates one spawner under parent; its spawn logic is SpawnInPlaneRadius's own, and this only
	/// passes it the kind, interval, item cap and templates.
	/// </summary>
	static SpawnInPlaneRadius Spawner(string name, GameObject parent, SpawnInPlaneRadius.ObjectTypeSpawn type, float interval, int maxItems, params GameObject[] prefabs)
	{
		SpawnInPlaneRadius spawner = Go(name, parent).AddComponent<SpawnInPlaneRadius>();
		spawner.objectType = type;
		spawner.spawnInterval = interval;
		spawner.maxItems = maxItems;
		spawner.prefabs = prefabs;
		return spawner;
	}

	/// <summary>
	/// A "+N" score notice of the match HUD, colouring the score label beside it.
	/// </summary>
	static PlusScoreText PlusScore(string name, GameObject parent, Text scoreLabel)
	{
		// The notice's own text is a child named "text", separate from the score label it colours.
		PlusScoreText plus = Go(name, parent).AddComponent<PlusScoreText>();
		plus.text = Txt("text", plus.gameObject);
		plus.writtenScoretext = scoreLabel;
		plus.plusColor = won;
		plus.minusColor = lost;
		return plus;
	}
}
