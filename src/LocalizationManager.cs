/*
 * Chooses one interface language when the component starts and writes that language's text into
 * the game's UI. The choice comes from the device's system language: Japanese, Korean, Chinese
 * (simplified or generic) and Russian each have their own branch, and every other value, including
 * ChineseTraditional, falls through to English. Each branch writes to four kinds of target: static
 * string fields that other code can read by class name later, the .text of inspector-assigned UI
 * Text references, the tip and tutorial string slots of a GUIManager on the same GameObject, and
 * the sprite of the title Image. All of this happens once, inside Start.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Must sit on a GameObject that also carries a GUIManager. Every branch calls
/// GetComponent&lt;GUIManager&gt;() and dereferences the result straight away, so a missing
/// GUIManager throws on the first tip assignment. Nothing after that throw in the branch runs, and
/// every static assigned later in that branch stays null.
/// </summary>
public class LocalizationManager : MonoBehaviour
{

    /// <summary>
    /// Holds the title sprites in a fixed order set by Start: index 0 for the English fallback, 1
    /// for Chinese, 2 for Japanese, 3 for Korean and 4 for Russian. Only the entry for the detected
    /// language is read. The array needs at least five elements for the Russian branch to work;
    /// with fewer, indexing throws and aborts the rest of that branch.
    /// </summary>
    public Sprite[] TitleImageLocalisedList;
    /// <summary>
    /// Its sprite is replaced once, as the first write of whichever branch runs. It must be
    /// assigned in the inspector. An unassigned reference throws at that first write, and then no
    /// localized text at all is set for that run.
    /// </summary>
    public Image TitleImageRef;
    /// <summary>
    /// These are inspector-assigned UI Text references. Start writes only some of them, and each
    /// one it writes must be assigned. A missing reference throws at its own assignment, which
    /// stops every later line of the branch, including the static strings set after it.
    /// </summary>
    public Text MainMenuHighScoreText;
    public Text MainMenuLevelText;
    public Text MainMenuCoinsText;
    public Text MainMenuCareerModeText;
    public Text MainMenuSurvivalModeText;
    public Text MainMenuTimeAttackModeText;
    public Text MainMenuSModeUnlockText, MainMenuTAModeUnlockText;
    public Text PopupTitleText;
    public Text PopupBodyText;
    public Text optionsText, soundText, controlText, tutorialText;
    public Text TimeText, BestTimeText;
    public Text TimeSecsText, BestTimeSecsText;
    public Text PreGameObjectivesText;
    public Text PreGameObjective1Text, PreGameObjective2Text, PreGameObjective3Text, PreGameObjective4Text, PreGameObjective5Text;
    /// <summary>
    /// PreGameTipHeadingText is written directly in every branch. Its value is not always the same
    /// as the static PreGameTipHeadingTextString set earlier in the same branch; English, for
    /// example, uses "Tip:" for the Text and "TIP" for the static. Other code that reads the static
    /// gets the static's value, not what this Text shows.
    /// </summary>
    public Text PreGameTipHeadingText, PreGameTipText, PreGameTipTextModes;
    public Text ModeNameText, ModeInfoText;
    public Text InGameTimerText, InGameScoreText, InGamePlus10Text, InGameLevelText, InGameObjectiveText, InGameFlaresCountText;
    /// <summary>
    /// Of this group, GameOverScoreLabel and GameOverHighScoreLabel get their text set directly by
    /// Start in every branch. The score and high-score values shown beside them are not written
    /// here.
    /// </summary>
    public Text GameOverScoreText, GameOverScoreLabel, GameOverHighScoreText, GameOverHighScoreLabel;
    public Text GameOverObjective1Text, GameOverObjective2Text, GameOverObjective3Text, GameOverObjective4Text, GameOverObjective5Text;
    public Text GameOverGetFreeCoinsText, GameOverSpecialPointsText, GameOverWinLooseText, GameOverBonusLabel, GameOverSpecialRewardsPoints, GameOverNewItemsUnlockedText;
    public Text GameOverButton1Text, GameOverButton2Text;
    public Text pauseText;
    public Text missionObjective1Text, missionObjective2Text, missionObjective3Text, missionObjective4Text, missionObjective5Text;
    public Text CoinsGUITitleText, CoinsGUIBuyCoinsRestoreText, CoinsGUIWatchVideoAdsText;
    public Text TutorialSkipText, TutorialPageNoText, TutorialInfoText1, TutorialInfoText2, TutorialHeaderText, TutorialTitleText, TutorialFlareInfoText, TutorialButton1, TutorialButton2;
    /// <summary>
    /// ShopRightLockedVIP takes its text by copying ShopRightLockedString near the end of each
    /// branch, not from a literal. Its label therefore always matches the plain shop lock label for
    /// the chosen language.
    /// </summary>
    public Text ShopPlanesHeader, ShopVIPPlanesHeader, ShopPlaneName, ShopRightLocked, ShopRightLockedVIP, ShopPriceText, ShopSpecialPointsText, ShopSpeedIconText, ShopRotationIconText;
    public Text ShopPowerUpHeaderText, ShopTopGreyUnlockText, ShopFlaresText, ShopShieldText, ShopBoostText, ShopAmmoText, ShopFiveOfFiveText, ShopShieldTimeText, ShopBoostTimeText, ShopAmmoTimeText, ShopFlaresBuyText;
    public Text ShopShieldUpgradeText, ShopBoostUpgradeText, ShopAmmoUpgradeText, ShopUnlockTextFlares, ShopUnlockTextShield, ShopUnlockTextBoost, ShopUnlockTextAmmo, ShopLevelText;
    public Text ShopWatchVideoText;
    public Text ShopPopupNotEnoughCoinsText, ShopPopupWatchVideoText1, ShopPopupWatchVideoText2, ShopPopupOKButtonText, ShopPopupBuyButtonText;
    public Text ShopWarningMsgText, ShopGetFreeCoinsText;
    /// <summary>
    /// The OMC fields come as three parallel popups: First, Second and Third. Every branch gives
    /// the three "no thanks", "watch" and "use coins" labels identical text.
    /// </summary>
    public Text OMCFirstPopupNoThanksText, OMCSecondPopupNoThanksText, OMCThirdPopupNoThanksText;
    public Text OMCFirstPopupWatchVideoText, OMCSecondPopupWatchVideoText, OMCThirdPopupWatchVideoText, OMCFirstPopupUseCoinsText, OMCSecondPopupUseCoinsText, OMCThirdPopupUseCoinsText;
    /// <summary>
    /// Across the three popups, only the coin-cost Text fields differ: they read 50, 100 and 200
    /// coins in that order in every branch. These figures are literal display text, and nothing in
    /// this class connects them to an actual coin amount.
    /// </summary>
    public Text OMCFirstPopupExtraLifeText, OMCSecondPopupExtraLifeText, OMCThirdPopupExtraLifeText, OMCFirstPopupCoinCostText, OMCSecondPopupCoinCostText, OMCThirdPopupCoinCostText;
    public Text OMCContinuePlayingButton, OMCThankyouVideoText, OMCExtraLifeText, OMCNoVideosText;
    public Text OMCNoCoinsPopupText1, OMCNoCoinsPopupText2, OMCNoCoinsPopupText3, OMCNoCoinsPopupText4, OMCNoCoinsPopupText5, OMCNoCoinsPopupText6, OMCNoCoinsPopupText7;



    /// <summary>
    /// These static strings are shared by every instance and can be read without a reference to the
    /// component. They are null until some LocalizationManager's Start assigns them, so code that
    /// reads one before that point gets null rather than text. Each Start run overwrites every
    /// static its branch assigns.
    /// </summary>
    public static string MainMenuHighScoreTextString, MainMenuBestTimeTextString, MainMenuLevelTextString, MainMenuCareerModeString, MainMenuSurvivalModeString, MainMenuTimeAttackModeString, MainMenuModeUnlocksAtLev4String, MainMenuModeUnlocksAtLev7String;
    public static string MainMenuCareerTagString, MainMenuSurvivalModeTagString, MainMenuTimeAttackModeTagString;
    public static string ModePopupTitleString, PopupReachLevel4ToUnlockSurvivalString, PopupReachLevel7ToUnlockTimeAttackString, PopupOkString;
    public static string optionsString, soundString, controlString, tutorialString, rateusString;
    public static string PreGameObjectivesTextString, PreGameObjective1TextString1, PreGameObjective1TextString2, PreGameObjective2Text1String, PreGameObjective2Text2String;
    public static string PreGameObjective3TextString, PreGameObjective4TextString, PreGameObjective5TextString;
    public static string PreGameObjective2Text1String1, PreGameObjective2Text1String2, PreGameObjective2Text2String3, PreGameObjective2Text2String4;
    public static string PreGameObjective3TextString1, PreGameObjective3TextString2;
    public static string PreGameTipHeadingTextString, PreGameSurvivalModeInfoString, PreGameTimeAttackModeInfoString, PreGameFreePlayString;
    public static string InGameLevelTextString;
    public static string InGameObjective1TextString, InGameObjective2Text1String, InGameObjective2Text2String, InGameObjective3TextString, InGameObjective4TextString, InGameObjective5TextString;
    public static string ScoreString, GameOverScoreLabelString, GameOverHighScoreLabelString, GameOverGetFreeCoinsTextString;
    public static string GameOverWinLooseTextString, GameOverLevelCompleteTextString, GameOverTextString, GameOverBonusLabelString, GameOverFlaresTextString, GameOverNewPlanesAvailableTextString;
    public static string NewModeUnlockedString, SurvivalModeUnlockString, TimeAttackModeUnlockString;
    public static string TimeUpString;
    public static string TimeString, BestTimeString, SecsString;
    public static string GameOverUpgradeShieldStage1TextString, GameOverUpgradeShieldStage2TextString, GameOverUpgradeShieldStage3TextString, GameOverUpgradeShieldStage4TextString, GameOverUpgradeShieldStage5TextString;
    public static string GameOverUpgradeBoostStage1TextString, GameOverUpgradeBoostStage2TextString, GameOverUpgradeBoostStage3TextString, GameOverUpgradeBoostStage4TextString, GameOverUpgradeBoostStage5TextString;
    public static string GameOverNewItemsUnlockedTextString;
    public static string pauseTextString;
    public static string CoinsGUITitleTextString, CoinsGUIBuyCoinsRestoreTextString, CoinsGUIWatchVideoAdsTextString;
    public static string TutorialSkipTextString;
    public static string TutorialTitleTextString;
    public static string ShopPlanesHeaderString, ShopRightLockedString;
    public static string ShopPowerUpHeaderTextString, ShopTopGreyUnlockTextString, ShopFlaresTextString, ShopShieldTextString, ShopBoostTextString, ShopShieldTimeTextString, ShopBoostTimeTextString, ShopFlaresBuyTextString;
    public static string ShopShieldUpgradeTextString, ShopBoostUpgradeTextString;
    public static string ShopLevelTextString;
    public static string ShopWatchVideoTextString;
    public static string ShopPopupNotEnoughCoinsTextString, ShopPopupWatchVideoText1String, ShopPopupWatchVideoText2String, ShopPopupOKButtonTextString, ShopPopupBuyButtonTextString;
    public static string ShopWarningMsgTextString, ShopGetFreeCoinsTextString;
    /// <summary>
    /// Several of these values contain "\n", which makes a UI Text break the line at that point.
    /// getAllPlanesString is one example: in English it is "GET ALL\nPLANES", which shows on two
    /// lines. The amount of text on each line therefore depends on the language branch as well as
    /// on the width of the Text it goes into.
    /// </summary>
    public static string MenuFreeTrialTextString, MenuBuyCoinsTextString, TryThisPlaneTextString, mins10String, tryThisPlaneFor, StartFreeTrialString, ValidFor,
        RemoveAdsString, ObjectivesCompletedString,
        DoYouWantToContinueString, ContinueString, LevelUpString, offerEndsString, offerEndsInString, tryNowForString, freeString,
        fourthOfJulyString, tryThisPlaneFor24HrsString, afterShortVideoString, selectThisPlaneString,
        hourString, minString, secString, notifyTitle1String, notifyMsg1String,
        notifyTitle2String, notifyMsg2String,
        puchaseCoinInfoString, getit,
        panelNoAdString, accessibleForVipString, startWithShieldString, startWithBoosterString, startWithShockWaveString,
        startWithFlaresString, continousFireBulletsString, getAllPlanesString,
        getVipPlanesString, removeAdsString,
        freeTrialString, freefor7daysString, thenString,
         perWeekString, monthlyString, yearlyString,
        mostPopularString, validForTodayString, startNowString, cancleString;
    public static string multiplayerModeTagString, multiplayerTitleString;
    /// <summary>
    /// These hold the online-match messages: connection, matchmaking, bets and results. Like the
    /// other statics, they only hold language text; this class does no matching, betting or coin
    /// checks.
    /// </summary>
    public static string noInternetString, noNetPopupInfoString, matchStartsInString, checkingForPlayersString, errorTryAgainString, noMatchFoundString, insufficientCoinsString,
     minCoinsRequiredForMultiplayerString, moreCoinsRequiredForMultiplayerString, betString, betWonString, betLostString, wonString, lostString, hitString, deathString;
    public static string multiInfoString, multiBetString, lostPopupTitleString, lostPopupInfoString, totalWinsString, areYouSureString, vipDailyCoinsBonusString;
    public static string matchFoundString;

    /// <summary>
    /// Unity calls Start once on an enabled component before its first Update. A component that
    /// starts disabled runs Start only when it is first enabled, and any static read before then is
    /// still null. The method never returns a value. All of its effects are the field, Text, sprite
    /// and GUIManager writes inside one branch.
    /// </summary>
    void Start()
    {
        // The conditions are tested in order and the first match wins. Application.systemLanguage
        // reports the device language. Any value not named in one of these conditions, for example
        // French or ChineseTraditional, goes to the final else and gets English.
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {

            // Logs which branch ran, so the console shows the detected language even when no UI is
            // visible yet.
            Debug.Log("This system is in Japanese");


            // Index 2 is the Japanese title sprite. This branch reads only that one element, so
            // the array needs at least three entries for this branch not to throw.
            TitleImageRef.sprite = TitleImageLocalisedList[2];

            // Labels meant to sit in front of a value end in " : ". Any value appended to them
            // then follows the separator with a space between.
            MainMenuBestTimeTextString = "ベストタイム : ";
            MainMenuCareerModeString = "キャリア";
            MainMenuSurvivalModeString = "生存";
            MainMenuTimeAttackModeString = "時間";
            // Two separate statics are used for the two lock messages, one for level 4 and one for
            // level 7. A change to either unlock level would need the text changed here in all
            // five branches, because no level number is passed into these strings.
            MainMenuModeUnlocksAtLev4String = "レベル4でアンロック";
            MainMenuModeUnlocksAtLev7String = "レベル7でロック解除";
            MainMenuCareerTagString = "レベルベースのキャリアモード";
            MainMenuSurvivalModeTagString = "高速ペースアクションモード";
            MainMenuTimeAttackModeTagString = "60秒タイムアタック";

            // These are the title, body and button texts for the locked-mode popup. They are
            // stored as statics rather than written to PopupTitleText or PopupBodyText, so
            // whatever shows the popup has to copy them in.
            ModePopupTitleString = "ゲームモードがロックされている";
            PopupReachLevel4ToUnlockSurvivalString = "レベル4でサバイバルモードを解除する";
            PopupReachLevel7ToUnlockTimeAttackString = "時間攻撃モードがレベル7で開きます";
            PopupOkString = "OK";

            optionsString = "設定";
            soundString = "音";
            controlString = "コントロール";
            tutorialString = "ガイド";


            // These describe newly unlocked modes. GameOverNewItemsUnlockedTextString is assigned
            // here, and GameOverNewItemsUnlockedText.text gets the same value further down in this
            // branch.
            NewModeUnlockedString = "新しいモード";
            SurvivalModeUnlockString = "生存モードがロックされていない";
            TimeAttackModeUnlockString = "タイムアタックモードのロック解除";
            GameOverNewItemsUnlockedTextString = "新しい商品があります";
            ScoreString = "スコア";
            TimeUpString = "タイムアップ";
            PreGameTipHeadingTextString = "ガイド";

            // TimeString, BestTimeString and SecsString are short labels stored as statics. In
            // this branch SecsString has no leading space. English, by contrast, sets "SECS" here
            // and " secs" for the shop duration strings.
            TimeString = "時間";
            BestTimeString = "ベストタイム";
            SecsString = "秒";

            // These are the body texts for the survival and time-attack mode screens. Numbers such
            // as the bonus seconds appear only as literal text inside the strings.
            PreGameSurvivalModeInfoString = "この挑戦的なペースペースアクションモードでできる限り長く生き残りましょう！";
            PreGameTimeAttackModeInfoString = "できるだけ60秒以内に試してみてください。 破壊する各ミサイルとあなたが集める各コインについて、+2ボーナス秒を得る！";
            PreGameFreePlayString = "エンドレスモード";
            rateusString = "RATE US";

            MainMenuHighScoreTextString = "高得点 : ";
            // MainMenuLevelTextString has no trailing space in this branch. A level number placed
            // right after it touches the word, while the Korean and English values end in a space.
            MainMenuLevelTextString = "レベル";

            // The objective texts are stored as fragments, not whole sentences. Fragments that go
            // before a count end with a space, and fragments that go after one start with a space.
            // For example, placing the number 30 between PreGameObjective1TextString1 and
            // PreGameObjective1TextString2 gives one spaced sentence.
            PreGameObjectivesTextString = "目標と目標";
            PreGameObjective1TextString1 = "空気中で生き残る ";
            PreGameObjective1TextString2 = " 秒";
            PreGameObjective2Text1String1 = "集める ";
            PreGameObjective2Text1String2 = " 特別な力";
            PreGameObjective2Text2String3 = " 特別な力";
            // PreGameObjective2Text2String4 is the trailing piece after the power-up fragment. Its
            // leading space keeps it separate from whatever comes before it.
            PreGameObjective2Text2String4 = " 完了";
            PreGameObjective3TextString1 = "命中 ";
            PreGameObjective3TextString2 = " フレア付きミサイル";
            PreGameObjective4TextString = " ミサイル";
            PreGameObjective5TextString = " コイン";

            // Each branch fills tips slots 0 through 31 in the same order, so a given index holds
            // the matching tip in every language. Each line repeats the GetComponent lookup, which
            // returns the same GUIManager each time. The collection behind tips must accept all 32
            // indexes, or the first index out of range throws.
            GetComponent<GUIManager>().preGameGUI.tips[0] = "より速い速度と制御のためにショップから新しい飛行機を購入する";
            GetComponent<GUIManager>().preGameGUI.tips[1] = "ショップからのシールド＆ブーストパワーアップのアップグレード";
            GetComponent<GUIManager>().preGameGUI.tips[2] = "レベル1から50まで再生し、フリープレイモードを解除する";
            GetComponent<GUIManager>().preGameGUI.tips[3] = "次のレベルに進む完全なレベルの目標";
            GetComponent<GUIManager>().preGameGUI.tips[4] = "シールドは数秒間あなたの到着ミサイルからあなたを守ります";
            GetComponent<GUIManager>().preGameGUI.tips[5] = "店からシールドをアップグレードして制限時間を延長する";
            GetComponent<GUIManager>().preGameGUI.tips[6] = "ブーストで数秒間飛行機が速くなります";
            GetComponent<GUIManager>().preGameGUI.tips[7] = "店からのアップグレードブーストは時間制限を増やすために";
            GetComponent<GUIManager>().preGameGUI.tips[8] = "フレアはレベル8からロック解除されています";
            GetComponent<GUIManager>().preGameGUI.tips[9] = "フレアを展開してミサイルを破壊する";
            GetComponent<GUIManager>().preGameGUI.tips[10] = "フレアを展開するには、Fボタンを押します。";
            GetComponent<GUIManager>().preGameGUI.tips[11] = "1つのゲームで最大5つのフレアを使用できます";
            GetComponent<GUIManager>().preGameGUI.tips[12] = "ミサイルを互いに衝突させて破壊する";
            GetComponent<GUIManager>().preGameGUI.tips[13] = "到着するミサイルを避けるために飛行機を速く旋回させる";
            GetComponent<GUIManager>().preGameGUI.tips[14] = "あなたが店で使うことができるゲームでコインを集める";
            GetComponent<GUIManager>().preGameGUI.tips[15] = "無料のコインを入手するためにビデオを見る！";
            GetComponent<GUIManager>().preGameGUI.tips[16] = "ミサイルがお互いにぶつかったらあなたは+20点を得る";
            GetComponent<GUIManager>().preGameGUI.tips[17] = "男対で征服する合計50レベル。 ミサイル！";
            GetComponent<GUIManager>().preGameGUI.tips[18] = "ゲームを共有し、あなたのスコアを打つためにあなたの友人を招待！";
            GetComponent<GUIManager>().preGameGUI.tips[19] = "あなたがそれを好きならゲームを評価し、私たちに5つの星を与えてください";
            GetComponent<GUIManager>().preGameGUI.tips[20] = "サバイバルモードがレベル4で開きます";
            GetComponent<GUIManager>().preGameGUI.tips[21] = "タイムアタックモードがレベル7で開きます";
            GetComponent<GUIManager>().preGameGUI.tips[22] = "キャリアモードで購入したプレーンは、他のゲームモードでも使用できます";
            GetComponent<GUIManager>().preGameGUI.tips[23] = "サバイバルモードは、高速アクションベースのモードです";
            GetComponent<GUIManager>().preGameGUI.tips[24] = "すべての3つのゲームモードには独自のリーダーボードがあります";
            GetComponent<GUIManager>().preGameGUI.tips[25] = "特殊能力を持つ飛行機にVIPアクセスを購入する";
            GetComponent<GUIManager>().preGameGUI.tips[26] = "7日間無料トライアルでVIPアクセスをご利用ください！";
            GetComponent<GUIManager>().preGameGUI.tips[27] = "リアルタイムのマルチプレーヤー形式で他のプレイヤーと競合する";
            GetComponent<GUIManager>().preGameGUI.tips[28] = "VIPアクセスを購入すると、ゲーム内のすべてのプレーンがロック解除され、購入されます";
            GetComponent<GUIManager>().preGameGUI.tips[29] = "VIPアクセスの7日間の無料トライアルですべての飛行機を飛行して広告を削除";
            GetComponent<GUIManager>().preGameGUI.tips[30] = "マルチプレイヤーで他のオンラインプレーヤーとコインをプレイして勝利する";
            GetComponent<GUIManager>().preGameGUI.tips[31] = "VIPアクセスで毎日500コインのデイリーボーナスをゲット";
            // Written after the tips, so if the tips block throws, this heading is never set.
            PreGameTipHeadingText.text = "ガイド";

            // These are the in-game messages for finished objectives, one per objective kind. The
            // second objective has two variants, Text1String and Text2String, and in this branch
            // both are given the same text.
            InGameObjective1TextString = "タイムミッション完了";
            InGameObjective2Text1String = "特別パワーミッション完了";
            InGameObjective2Text2String = "特別パワーミッション完了";
            InGameObjective3TextString = "フレアミッション完了";
            InGameObjective4TextString = "ミサイルミッション完了";
            InGameObjective5TextString = "コインミッション完了";


            // Written directly to the game-over labels. The game-over screen's other parts, such
            // as the level-complete and game-over titles, are stored as statics below instead.
            GameOverScoreLabel.text = "スコア";
            GameOverHighScoreLabel.text = "高得点";

            GameOverFlaresTextString = "フレアは現在利用可能";
            GameOverNewPlanesAvailableTextString = "新しい飛行機 - ";
            // Each upgrade stage has its own static, five for the shield and five for the boost,
            // rather than one format string with a stage number. Adding a sixth stage would need
            // new fields and a value in every branch.
            GameOverUpgradeShieldStage1TextString = "アップグレードパワーアップ（1/5）";
            GameOverUpgradeShieldStage2TextString = "アップグレードパワーアップ（2/5）";
            GameOverUpgradeShieldStage3TextString = "アップグレードパワーアップ（3/5）";
            GameOverUpgradeShieldStage4TextString = "アップグレードパワーアップ（4/5）";
            GameOverUpgradeShieldStage5TextString = "アップグレードパワーアップ（5/5）";
            GameOverUpgradeBoostStage1TextString = "ブースト（1/5）";
            GameOverUpgradeBoostStage2TextString = "ブースト（2/5）";
            GameOverUpgradeBoostStage3TextString = "ブースト（3/5）";
            GameOverUpgradeBoostStage4TextString = "ブースト（4/5）";
            GameOverUpgradeBoostStage5TextString = "ブースト（5/5）";
            // Besides the statics, a few game-over and pause Text fields are filled here directly.
            // The three lines below up to pauseText are all direct writes.
            GameOverGetFreeCoinsText.text = "無料のコイン";
            GameOverLevelCompleteTextString = "完了しました";
            GameOverTextString = "ゲームオーバー";

            GameOverBonusLabel.text = "ボーナス";

            GameOverNewItemsUnlockedText.text = "新しい商品があります";
            pauseText.text = "一時停止する";


            // These are the coin screen's title, restore button and free-coins button. They are
            // set directly, so they show at once without any other code copying them.
            CoinsGUITitleText.text = "コイン";
            CoinsGUIBuyCoinsRestoreText.text = "リストア";
            CoinsGUIWatchVideoAdsText.text = "無料のコイン";
            TutorialSkipText.text = "スキップ";
            // The skip label is both written to its Text and stored in a static. Code that later
            // resets the Text can put the same wording back from TutorialSkipTextString.
            TutorialSkipTextString = "スキップ";

            // Slots 0 to 7 hold the tutorial page headers in a fixed order shared by all branches.
            // The collection must accept index 7. The gap of spaces inside slot 0's value is part
            // of the text and is kept exactly as written.
            GetComponent<GUIManager>().tutorialGUI.headerStringData[0] = "用                      回る";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[1] = "コインを回収する";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[2] = "ミサイルを避ける";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[3] = "シールド";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[4] = "ブースト";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[5] = "弾薬";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[6] = "衝撃波";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[7] = "フレア";

            // info1StringData is set for all eight pages. Pages 0, 1, 2, 6 and 7 get string.Empty,
            // and only pages 3 to 5 get a sentence. Writing every slot means no text from a
            // previous value remains in any page.
            GetComponent<GUIManager>().tutorialGUI.info1StringData[0] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.info1StringData[1] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.info1StringData[2] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.info1StringData[3] = "あなたの飛行機を保護するシールドを集める";
            GetComponent<GUIManager>().tutorialGUI.info1StringData[4] = "あなたのスピードを上げるためにブーストを収集する";
            GetComponent<GUIManager>().tutorialGUI.info1StringData[5] = "弾薬を集め弾を弾き、ミサイルを破壊する";
            GetComponent<GUIManager>().tutorialGUI.info1StringData[6] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.info1StringData[7] = string.Empty;

            // flares info string data
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[0] = string.Empty;
            // Only slot 7 of flareInfoStringData gets a sentence. The other seven slots are set to
            // string.Empty, matching the eight-page layout of headerStringData.
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[1] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[2] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[3] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[4] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[5] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[6] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[7] = "Fボタンを押す";

            // Written directly, separately from the tutorialString static set near the top of this
            // branch.
            TutorialTitleText.text = "ガイド";

            ShopPlanesHeader.text = "飛行機";
            ShopRightLockedString = "ロック";
            ShopPowerUpHeaderText.text = "特別な力";
            // This fragment ends with a space so that a level number placed after it is separated
            // from the word.
            ShopTopGreyUnlockTextString = "レベル ";
            ShopFlaresText.text = "フレア";
            ShopShieldText.text = "シールド";
            ShopBoostText.text = "ブースト";
            // The shop duration suffixes begin with a space so that they can follow a seconds
            // count. Shield and boost are kept as separate statics even though this branch gives
            // them the same text.
            ShopShieldTimeTextString = " 秒";
            ShopBoostTimeTextString = " 秒";
            // Buy and upgrade labels are stored as statics, while the header and power-up name
            // labels around them are written straight to their Text fields.
            ShopFlaresBuyTextString = "購入";
            ShopAmmoText.text = "弾薬";
            ShopShieldUpgradeTextString = "上げる";
            ShopBoostUpgradeTextString = "上げる";
            // These are the shop's free-coins and not-enough-coins popup texts, all written
            // directly. ShopPopupWatchVideoText1 and ShopPopupWatchVideoText2 are two separate
            // Text fields, one for each part of the watch-video button.
            ShopWatchVideoText.text = "無料のコイン";
            ShopPopupNotEnoughCoinsText.text = "コインが足りない";
            ShopPopupWatchVideoText1.text = "時計";
            ShopPopupWatchVideoText2.text = "無料のコイン";
            ShopPopupOKButtonText.text = "OK";
            ShopPopupBuyButtonText.text = "購入";
            ShopWarningMsgText.text = "あなたは十分な硬貨を持っていない";
            ShopGetFreeCoinsText.text = "無料のコイン";


            // The three no-thanks and watch-video labels are written one after another, first,
            // second, third, with identical text.
            OMCFirstPopupNoThanksText.text = "結構です";
            OMCSecondPopupNoThanksText.text = "結構です";
            OMCThirdPopupNoThanksText.text = "結構です";
            OMCFirstPopupWatchVideoText.text = "時計";
            OMCSecondPopupWatchVideoText.text = "時計";
            OMCThirdPopupWatchVideoText.text = "時計";
            OMCContinuePlayingButton.text = "持続する";
            // The "\n\n" leaves one blank line between the two sentences when this Text shows
            // them.
            OMCThankyouVideoText.text = "ビデオを見ていただきありがとうございます！\n\n準備ができたら、続行してください！";
            OMCExtraLifeText.text = "無料の生命を得るためにビデオを見る！";

            OMCFirstPopupUseCoinsText.text = "コインを使用する";
            OMCSecondPopupUseCoinsText.text = "コインを使用する";
            OMCThirdPopupUseCoinsText.text = "コインを使用する";
            OMCFirstPopupExtraLifeText.text = "余分な生活";
            OMCSecondPopupExtraLifeText.text = "余分な生活";
            OMCThirdPopupExtraLifeText.text = "余分な生活";
            // The coin costs rise as 50, 100, 200 from the first popup to the third, in every
            // branch.
            OMCFirstPopupCoinCostText.text = "50コイン";
            OMCSecondPopupCoinCostText.text = "100コイン";
            OMCThirdPopupCoinCostText.text = "200コイン";

            OMCNoVideosText.text = "利用可能なビデオがありません";

            // OMCNoCoinsPopupText1 through 7 are the pieces of the not-enough-coins popup shown
            // for an extra life. Their order matches the Shop popup texts above: title, watch,
            // free coins, OK, buy, message, free coins.
            OMCNoCoinsPopupText1.text = "コインが足りない";
            OMCNoCoinsPopupText2.text = "時計";
            OMCNoCoinsPopupText3.text = "無料のコイン";
            OMCNoCoinsPopupText4.text = "OK";
            OMCNoCoinsPopupText5.text = "購入";
            OMCNoCoinsPopupText6.text = "あなたは余分な人生を買うために十分なコインを持っていない";
            OMCNoCoinsPopupText7.text = "無料のコイン";


            // These are statics for the trial, ads, level-up and offer texts, all read by other
            // code. ValidFor, offerEndsString and offerEndsInString get the same value in this
            // branch.
            MenuFreeTrialTextString = "無料トライアル";
            MenuBuyCoinsTextString = "コイン";
            TryThisPlaneTextString = "新しい飛行機試験";
            tryThisPlaneFor = "この飛行機を試してみてください";
            mins10String = "10分";
            StartFreeTrialString = "無料トライアルを開始";
            ValidFor = "に有効";
            RemoveAdsString = "広告を削除";
            ObjectivesCompletedString = "完了したすべての目標";
            // This branch's DoYouWantToContinueString has no "\n". The English and Chinese values
            // break their text across lines.
            DoYouWantToContinueString = "再生を続行するには戻るボタンを押し、先に進むにはレベルアップします。";
            ContinueString = "持続する";
            LevelUpString = "レベルアップ";
            offerEndsString = "に有効";
            offerEndsInString = "に有効";
            tryNowForString = "今すぐやってみて下さい";
            freeString = "無料";
            fourthOfJulyString = "アメリカ独立記念日";
            tryThisPlaneFor24HrsString = "この飛行機を限られた時間使用する";
            afterShortVideoString = "短いビデオの後";
            selectThisPlaneString = "この飛行機を選択";
            // The time-unit words are stored one per unit, so that a countdown can be built from
            // separate numbers and labels.
            hourString = "時";
            minString = "分";
            secString = "秒";


            // Two title and message pairs are stored, numbered 1 and 2. The messages end with
            // emoji, which C# stores as surrogate pairs, so each emoji counts as two chars in the
            // string's Length.
            notifyTitle1String = "飛ぶ";
            notifyMsg1String = "新しい飛行機は無料で利用できます！ それと遊びに来て！ 😁🚀";
            notifyTitle2String = "特別なオファー";
            notifyMsg2String = "タイムアウトする前にスペシャルコインパックのオファーを請求してください！💰🎁";


            // getit ends in " - " so that text appended after it is set off by a dash.
            puchaseCoinInfoString = "コインパックを購入すると広告も削除されます";
            getit = "今買う - ";

            // Text for the case when no video ad can be shown. It is stored as a static, so the
            // panel that displays it must copy it in.
            panelNoAdString = "現在利用可能な動画広告はありません。または、まだ完全にダウンロードされていません。 しばらくお待ちください。もう一度お試しください。";
            accessibleForVipString = "VIPアクセスを購入する";
            // The "\n" in each start-with value splits it over two lines. The split point differs
            // between branches.
            startWithShieldString = "10個のシールド\nで始める";
            startWithBoosterString = "10ブースター\nで始める";
            startWithShockWaveString = "10ショックウェー\nブで始める";
            startWithFlaresString = "10フレア\nから始める";
            continousFireBulletsString = "弾丸を連続的に発射する";
            // These are the subscription offer labels: trial, period and price wording. The prices
            // themselves are not part of these strings.
            freeTrialString = "無料トライアル";
            freefor7daysString = "7日間無料";
            thenString = "次に";
            perWeekString = "1週間あたり";
            monthlyString = "毎月";
            yearlyString = "毎年";
            mostPopularString = "最も人気のある";
            validForTodayString = "今日だけ";
            startNowString = "開始";
            cancleString = "キャンセル";
            getAllPlanesString = "すべての\n飛行機";
            getVipPlanesString = "毎日\nのコイン";
            removeAdsString = "広告\nを削除";

            // Like the other shop headers, this one is written directly.
            ShopVIPPlanesHeader.text = "VIP 飛行機";
            ShopRightLockedVIP.text = ShopRightLockedString;

            // These are the multiplayer mode's tag line and title on the main menu.
            multiplayerModeTagString = "他のプレイヤーとオンラインで遊ぶ";
            multiplayerTitleString = "マルチプレイヤー";


            // These are the matchmaking and result statics for online play. They follow the same
            // order in every branch.
            noInternetString = "インターネットがない";
            noNetPopupInfoString = "インターネット接続を確認してもう一度お試しください";
            matchStartsInString = "試合開始";
            checkingForPlayersString = "あなたの相手を見つける";
            errorTryAgainString = "一致をリクエストする際にエラーが発生しました。 もう一度お試しください";
            noMatchFoundString = "一致するものは見つかりませんでした。";
            insufficientCoinsString = "不十分なコイン";
            minCoinsRequiredForMultiplayerString = "マルチプレイヤーをプレイするのに必要な最小コイン";
            moreCoinsRequiredForMultiplayerString = "申し訳ありません、あなたはこのベットを置くのに十分な硬貨を持っていません";
            betString = "ベット";
            betWonString = "勝った";
            betLostString = "失われた";
            wonString = "あなたは勝った";
            lostString = "あなたが負けた";
            hitString = "ミサイルヒット";
            deathString = "死";
            // This is the multiplayer help text. multiBetString is set last, just before
            // matchFoundString, rather than next to multiInfoString, but since these statics do
            // not depend on each other their order has no effect.
            multiInfoString = "他のオンラインプレーヤーと対戦し、相手よりも多くの得点を挙げる。 あなたはプレイ中にライブスコアを見ることができます！";

            // This is the title and body for a dropped match connection. The result wording is
            // fixed text here; this class does not change any bet.
            lostPopupTitleString = "接続切断";
            lostPopupInfoString = "申し訳ありません、接続が失われました！ あなたはベットを忘れた";
            totalWinsString = "総勝利";
            areYouSureString = "確かに？";
            vipDailyCoinsBonusString = "毎日のボーナス500コインが授与された";
            multiBetString = "ベットする金額を選択します。 あなたが勝ったら二倍になる！";
            matchFoundString = "一致が見つかりました、すべての最高！";
        }
        else if (Application.systemLanguage == SystemLanguage.Korean)
        {

            // The Korean branch follows the same order of writes as the Japanese one.
            Debug.Log("This system is in Korean");


            // Index 3 is the Korean title sprite, so this branch needs the array to hold at least
            // four sprites.
            TitleImageRef.sprite = TitleImageLocalisedList[3];

            MainMenuBestTimeTextString = "최고의 시간 : ";
            MainMenuCareerModeString = "직업";
            MainMenuSurvivalModeString = "활착";
            MainMenuTimeAttackModeString = "시간 공격";
            MainMenuModeUnlocksAtLev4String = "레벨 4에서 잠금 해제";
            MainMenuModeUnlocksAtLev7String = "레벨 7에서 잠금 해제";

            MainMenuCareerTagString = "레벨 잠금 해제를위한 완벽한 임무";
            MainMenuSurvivalModeTagString = "빠른 진행 동작 생존 모드";
            MainMenuTimeAttackModeTagString = "60 초 타임 어택";

            ModePopupTitleString = "모드 잠김";
            PopupReachLevel4ToUnlockSurvivalString = "생존 모드를 해제하려면 레벨 4에 도달하십시오.";
            PopupReachLevel7ToUnlockTimeAttackString = "7 단계에 도달하여 시간 공격 모드를 엽니 다.";
            // In this branch PopupOkString is a Korean word, not the Latin "OK" used by the
            // Japanese, Russian and English branches.
            PopupOkString = "승인";

            optionsString = "옵션";
            soundString = "소리";
            controlString = "통제 수단";
            tutorialString = "지도 시간";


            NewModeUnlockedString = "새로운 모드 잠금 해제 됨";
            SurvivalModeUnlockString = "빠른 페이스 생존 모드!";
            TimeAttackModeUnlockString = "60 초 만에 점수를 얻을 수 있습니다!";
            GameOverNewItemsUnlockedTextString = "새 항목 잠금 해제 됨";
            ScoreString = "점수";
            TimeUpString = "시간 최대";
            PreGameTipHeadingTextString = "안내서:";

            TimeString = "시각";
            BestTimeString = "최고의 시간";
            SecsString = "초";

            PreGameSurvivalModeInfoString = "이 도전적인 빠른 진행 모드에서 가능한 한 오래 살아남 으십시오!";
            PreGameTimeAttackModeInfoString = "가능한 한 60 초 동안 시도하고 점수를 매기십시오. 파괴 한 각 미사일과 수집 한 각각의 동전에 대해 +2 보너스 초가 주어집니다!";
            PreGameFreePlayString = "무한 모드";
            rateusString = "우리를 평가하다";

            MainMenuHighScoreTextString = "높은 점수 : ";
            // The trailing space means a level number follows after a gap. For example, appending
            // 5 gives "레벨 5", whereas the Japanese branch would give "レベル5".
            MainMenuLevelTextString = "레벨 ";

            // The objective fragments follow the same prefix-count-suffix spacing as the other
            // branches. For example, PreGameObjective3TextString1, a count of 3 and
            // PreGameObjective3TextString2 join into one spaced phrase.
            PreGameObjectivesTextString = "선교";
            PreGameObjective1TextString1 = "공중에서 생존하다. ";
            PreGameObjective1TextString2 = " 초";

            PreGameObjective2Text1String1 = "수집 ";
            PreGameObjective2Text1String2 = " 특별 권한";

            PreGameObjective2Text2String3 = " 특수한 힘";
            PreGameObjective2Text2String4 = " 모은";
            PreGameObjective3TextString1 = "멸하다 ";
            PreGameObjective3TextString2 = " 플레어가있는 미사일";
            PreGameObjective4TextString = " 미사일";
            PreGameObjective5TextString = " 동전";


            // All 32 tips slots are overwritten again with Korean text, in the same index order as
            // the other branches.
            GetComponent<GUIManager>().preGameGUI.tips[0] = "빠른 속도와 제어를 위해 새로운 비행기 구매";
            GetComponent<GUIManager>().preGameGUI.tips[1] = "업그레이드 쉴드 & 부스트 샵의 파워 업";
            GetComponent<GUIManager>().preGameGUI.tips[2] = "레벨 1에서 50까지 재생 한 다음 프리 플레이 모드를 해제합니다.";
            GetComponent<GUIManager>().preGameGUI.tips[3] = "다음 단계로 진행하기위한 완전한 수준의 목표";
            GetComponent<GUIManager>().preGameGUI.tips[4] = "방패는 몇 초 동안 들어오는 미사일로부터 당신을 보호합니다.";
            GetComponent<GUIManager>().preGameGUI.tips[5] = "시간 제한을 늘리기 위해 상점에서 방패를 업그레이드하십시오.";
            GetComponent<GUIManager>().preGameGUI.tips[6] = "부스트가 비행기를 몇 초 더 빠르게 만듭니다.";
            GetComponent<GUIManager>().preGameGUI.tips[7] = "시간 제한을 늘리기 위해 상점에서 업그레이드를 업그레이드하십시오.";
            GetComponent<GUIManager>().preGameGUI.tips[8] = "플레어는 레벨 8에서 잠금 해제됩니다.";
            GetComponent<GUIManager>().preGameGUI.tips[9] = "미사일을 없애기 위해 플레어 배치";
            GetComponent<GUIManager>().preGameGUI.tips[10] = "플레어를 배치하려면 F 버튼을 누릅니다.";
            GetComponent<GUIManager>().preGameGUI.tips[11] = "하나의 게임에서 최대 5 개의 플레어를 사용할 수 있습니다.";
            GetComponent<GUIManager>().preGameGUI.tips[12] = "미사일을 서로 충돌시켜 파괴하라.";
            GetComponent<GUIManager>().preGameGUI.tips[13] = "들어오는 미사일을 피하기 위해 비행기를 빠르게 돌다.";
            GetComponent<GUIManager>().preGameGUI.tips[14] = "상점에서 사용할 수있는 동전 수집";
            GetComponent<GUIManager>().preGameGUI.tips[15] = "무료 동전을 얻기 위해 비디오를보십시오!";
            GetComponent<GUIManager>().preGameGUI.tips[16] = "미사일이 서로 부딪치면 +20 점수를 얻습니다.";
            GetComponent<GUIManager>().preGameGUI.tips[17] = "남자 대에서 정복 할 총 50 레벨. 미사일!";
            GetComponent<GUIManager>().preGameGUI.tips[18] = "게임을 공유하고 점수를 이기기 위해 친구들을 초대하십시오!";
            GetComponent<GUIManager>().preGameGUI.tips[19] = "게임을 평가하고 마음에 드시면 별 5 개를주세요!";
            GetComponent<GUIManager>().preGameGUI.tips[20] = "생존 모드는 레벨 4에서 잠금 해제됩니다.";
            GetComponent<GUIManager>().preGameGUI.tips[21] = "레벨 7에서 시간 공격 모드가 해제됩니다.";
            GetComponent<GUIManager>().preGameGUI.tips[22] = "커리어 모드에서 구입 한 비행기는 다른 게임 모드에서 사용할 수 있습니다";
            GetComponent<GUIManager>().preGameGUI.tips[23] = "생존 모드는 정말 빠르게 진행되는 도전 과제 테스트입니다.";
            GetComponent<GUIManager>().preGameGUI.tips[24] = "모든 3 가지 게임 모드에는 고유 한 리더 보드가 있습니다.";
            GetComponent<GUIManager>().preGameGUI.tips[25] = "특별한 능력을 갖춘 비행기를 타기 위해 VIP 액세스를 구입하십시오";
            GetComponent<GUIManager>().preGameGUI.tips[26] = "7 일 무료 평가판을 통해 VIP 액세스를 얻으십시오!";
            GetComponent<GUIManager>().preGameGUI.tips[27] = "실시간 멀티 플레이 형식으로 다른 플레이어와 경쟁하십시오.";
            GetComponent<GUIManager>().preGameGUI.tips[28] = "VIP 액세스를 구매하면 게임의 모든 평면이 잠금 해제되고 구입됩니다.";
            GetComponent<GUIManager>().preGameGUI.tips[29] = "7 일간 VIP 무료 체험판을 사용하여 모든 비행기 탑승 및 광고 삭제";
            GetComponent<GUIManager>().preGameGUI.tips[30] = "멀티 플레이어에서 다른 온라인 플레이어와 동전 놀이 및 이기기";
            GetComponent<GUIManager>().preGameGUI.tips[31] = "VIP 액세스를 통해 매일 500 코인의 보너스를 받으십시오.";
            PreGameTipHeadingText.text = "안내서:";

            InGameObjective1TextString = "임무 완수";
            InGameObjective2Text1String = "특별 전원 임무 완료";
            InGameObjective2Text2String = "특별 전원 임무 완료";
            InGameObjective3TextString = "플레어 임무 완료";
            InGameObjective4TextString = "미사일 임무 완수";
            InGameObjective5TextString = "동전 임무 완수";


            GameOverScoreLabel.text = "점수";
            GameOverHighScoreLabel.text = "높은 점수";

            GameOverFlaresTextString = "플레어 사용 가능";
            GameOverNewPlanesAvailableTextString = "새로운 비행기 - ";
            // Each of the ten upgrade-stage statics carries its stage number inside the literal
            // text.
            GameOverUpgradeShieldStage1TextString = "업그레이드 업 그레 이드 (1 단계)";
            GameOverUpgradeShieldStage2TextString = "업그레이드 업 그레 이드 (2 단계)";
            GameOverUpgradeShieldStage3TextString = "업그레이드 업 그레 이드 (3 단계)";
            GameOverUpgradeShieldStage4TextString = "업그레이드 업 그레 이드 (4 단계)";
            GameOverUpgradeShieldStage5TextString = "업그레이드 업 그레 이드 (5 단계)";
            GameOverUpgradeBoostStage1TextString = "업그레이드 부스트 (1 단계)";
            GameOverUpgradeBoostStage2TextString = "업그레이드 부스트 (2 단계)";
            GameOverUpgradeBoostStage3TextString = "업그레이드 부스트 (3 단계)";
            GameOverUpgradeBoostStage4TextString = "업그레이드 부스트 (4 단계)";
            GameOverUpgradeBoostStage5TextString = "업그레이드 부스트 (5 단계)";

            GameOverGetFreeCoinsText.text = "무료 동전";
            GameOverLevelCompleteTextString = "완료 됨";
            GameOverTextString = "게임 끝";
            GameOverBonusLabel.text = "보너스";
            GameOverNewItemsUnlockedText.text = "새 항목 잠금 해제 됨";
            pauseText.text = "중지";


            CoinsGUITitleText.text = "동전";
            CoinsGUIBuyCoinsRestoreText.text = "복원";
            CoinsGUIWatchVideoAdsText.text = "무료 동전 \n비디오보기";
            TutorialSkipText.text = "버킷";
            TutorialSkipTextString = "버킷";

            // Slot 0 begins with a run of spaces instead of the inner gap used in English. The
            // spaces are part of the value and shift the word within its Text.
            GetComponent<GUIManager>().tutorialGUI.headerStringData[0] = "                        비행";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[1] = "동전을 모으다";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[2] = "미사일 피하기";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[3] = "방패";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[4] = "후원";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[5] = "탄약";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[6] = "충격파";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[7] = "플레어";


            // As in every branch, pages 0 to 2, 6 and 7 have no info sentence, and pages 3 to 5
            // do.
            GetComponent<GUIManager>().tutorialGUI.info1StringData[0] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.info1StringData[1] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.info1StringData[2] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.info1StringData[3] = "비행기를 보호하기 위해 방패를 모으십시오.";
            GetComponent<GUIManager>().tutorialGUI.info1StringData[4] = "속도를 두 배로 늘리는 수집 속도";
            GetComponent<GUIManager>().tutorialGUI.info1StringData[5] = "총알을 발사하여 미사일을 없애기 위해 탄약 수집";
            GetComponent<GUIManager>().tutorialGUI.info1StringData[6] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.info1StringData[7] = string.Empty;

            // flares info string data
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[0] = string.Empty;
            // Flare info is again filled only for page 7. The other slots are set to string.Empty.
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[1] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[2] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[3] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[4] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[5] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[6] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[7] = "F 버튼을 눌러 플레어 전개";

            TutorialTitleText.text = "지도 시간";

            ShopPlanesHeader.text = "비행기";
            ShopRightLockedString = "잠긴";
            ShopPowerUpHeaderText.text = "특별 권한";
            // This branch's prefix ends with a space, like the others, so a level number appended
            // to it stays separated.
            ShopTopGreyUnlockTextString = "수준을 잠급니다. ";
            ShopFlaresText.text = "플레어";
            ShopShieldText.text = "방패";
            ShopBoostText.text = "후원";
            ShopShieldTimeTextString = " 초";
            ShopBoostTimeTextString = " 초";
            ShopFlaresBuyTextString = "사다";
            ShopAmmoText.text = "탄약";
            ShopShieldUpgradeTextString = "증가";
            ShopBoostUpgradeTextString = "증가";
            ShopWatchVideoText.text = "무료 동전 \n비디오보기";
            ShopPopupNotEnoughCoinsText.text = "부족한 동전";
            ShopPopupWatchVideoText1.text = "손목 시계";
            ShopPopupWatchVideoText2.text = "무료 동전";
            ShopPopupOKButtonText.text = "승인";
            ShopPopupBuyButtonText.text = "사다";
            ShopWarningMsgText.text = "너는이 품목을 사기에 충분한 동전이 없다.";
            ShopGetFreeCoinsText.text = "무료 동전";


            // These are the continue-game popups in Korean. The three OMC sets repeat the same
            // words, and only the costs differ.
            OMCFirstPopupNoThanksText.text = "괜찮습니다";
            OMCSecondPopupNoThanksText.text = "괜찮습니다";
            OMCThirdPopupNoThanksText.text = "괜찮습니다";
            OMCFirstPopupWatchVideoText.text = "손목 시계";
            OMCSecondPopupWatchVideoText.text = "손목 시계";
            OMCThirdPopupWatchVideoText.text = "손목 시계";
            OMCContinuePlayingButton.text = "잇다";
            OMCThankyouVideoText.text = "비디오를 시청 해 주셔서 감사합니다! \n\n준비가되면 계속하십시오!";
            OMCExtraLifeText.text = "자유로운 삶을 얻기 위해 비디오를보십시오!";

            OMCFirstPopupUseCoinsText.text = "동전 사용";
            OMCSecondPopupUseCoinsText.text = "동전 사용";
            OMCThirdPopupUseCoinsText.text = "동전 사용";
            OMCFirstPopupExtraLifeText.text = "여분 생활";
            OMCSecondPopupExtraLifeText.text = "여분 생활";
            OMCThirdPopupExtraLifeText.text = "여분 생활";
            // The costs are written as number, space, word, in the order 50, 100, 200.
            OMCFirstPopupCoinCostText.text = "50 동전";
            OMCSecondPopupCoinCostText.text = "100 동전";
            OMCThirdPopupCoinCostText.text = "200 동전";

            OMCNoVideosText.text = "사용 가능한 동영상이 없습니다.";

            OMCNoCoinsPopupText1.text = "부족한 동전";
            OMCNoCoinsPopupText2.text = "손목 시계";
            OMCNoCoinsPopupText3.text = "무료 동전";
            OMCNoCoinsPopupText4.text = "승인";
            OMCNoCoinsPopupText5.text = "사다";
            OMCNoCoinsPopupText6.text = "여분의 돈을 살 수있는 동전이 충분하지 않습니다.";
            OMCNoCoinsPopupText7.text = "무료 동전";


            // The menu, trial and offer statics for Korean. ValidFor and both offer-end strings
            // get one shared value, just as in the Japanese branch.
            MenuFreeTrialTextString = "무료 시험판";
            MenuBuyCoinsTextString = "동전을 사다.";
            TryThisPlaneTextString = "새로운 비행기";
            tryThisPlaneFor = "이 비행기를 시험해보십시오.";
            mins10String = "10 분";
            StartFreeTrialString = "무료 평가판을 시작하십시오.";
            ValidFor = "유효한";
            RemoveAdsString = "광고를 제거하다";
            ObjectivesCompletedString = "완료된 모든 목표";
            DoYouWantToContinueString = "재생을 계속하려면 뒤로를 누르고 앞으로 진행하려면 위로를 누르십시오.";
            ContinueString = "잇다";
            LevelUpString = "레벨 업";
            offerEndsString = "유효한";
            offerEndsInString = "유효한";
            tryNowForString = "지금 시도";
            freeString = "비어 있는";
            fourthOfJulyString = "미국 독립 기념일";
            tryThisPlaneFor24HrsString = "제한된 시간 동안이 비행기를 사용하십시오.";
            afterShortVideoString = "짧은 비디오 후에";
            selectThisPlaneString = "이 비행기를 선택하십시오.";
            hourString = "시간";
            minString = "분";
            secString = "초";

            // The notification texts are stored as statics. The emoji at the end of each message
            // are ordinary string content.
            notifyTitle1String = "파리";
            notifyMsg1String = "새로운 비행기가 무료로 제공됩니다! 그것으로 놀러와! 😁🚀";
            notifyTitle2String = "특별 메뉴";
            notifyMsg2String = "그것이 시간을 초과하기 전에 특별 동전 팩 제안을 요구하십시오! 💰🎁";

            puchaseCoinInfoString = "동전 팩을 구입하면 광고가 삭제됩니다.";
            getit = "지금 구입 - ";

            panelNoAdString = "현재 사용 가능한 동영상 광고가 없거나 아직 완전히 다운로드되지 않았습니다. 잠시 후 다시 시도하십시오.";
            accessibleForVipString = "VIP 액세스 구매";
            // Unlike the Japanese and Chinese branches, the Korean start-with strings contain no
            // "\n", so they stay on one line unless the Text wraps them.
            startWithShieldString = "10 개의 방패부터 시작하십시오";
            startWithBoosterString = "10 명의 부스터로 시작";
            startWithShockWaveString = "10 개의 충격파로 시작하십시오";
            startWithFlaresString = "10 번 발사로 시작";

            continousFireBulletsString = "지속적으로 총알을 발사하십시오";
            freeTrialString = "무료 시험판";
            freefor7daysString = "7 일간 무료";
            thenString = "그때";
            perWeekString = "한 주에";
            monthlyString = "월간 간행물";
            yearlyString = "매년";
            mostPopularString = "가장 인기 많은";
            validForTodayString = "오늘만";
            startNowString = "스타트";
            cancleString = "취소";
            getAllPlanesString = "모든\n비행기";
            getVipPlanesString = "매일\n동전";
            removeAdsString = "광고를\n제거하다";

            ShopVIPPlanesHeader.text = "VIP 비행기";
            ShopRightLockedVIP.text = ShopRightLockedString;

            multiplayerModeTagString = "다른 플레이어와 온라인 게임하기";
            multiplayerTitleString = "멀티 플레이어";


            // This is the start of the Korean multiplayer block. It sets the same fields, in the
            // same order, as the other branches.
            noInternetString = "인터넷 없음";
            noNetPopupInfoString = "인터넷 연결을 확인하고 다시 시도하십시오.";
            matchStartsInString = "경기가 시작됩니다.";
            checkingForPlayersString = "경기 찾기";
            errorTryAgainString = "경기 요청에 오류가 발생했습니다. 다시 시도하십시오.";
            noMatchFoundString = "일치하는 항목을 찾지 못했습니다!";
            insufficientCoinsString = "불충분 한 동전";
            minCoinsRequiredForMultiplayerString = "멀티 플레이어 게임에 필요한 최소 동전";
            moreCoinsRequiredForMultiplayerString = "죄송합니다.이 베팅을하기에 충분한 동전이 없습니다.";
            betString = "내기";
            betWonString = "내기 한";
            betLostString = "잃어버린";
            wonString = "너는 이겼다.";
            lostString = "너 잃어 버렸다.";
            hitString = "미사일 발사";
            deathString = "죽음";
            multiInfoString = "다른 온라인 플레이어와 플레이하고 다른 플레이어보다 더 많은 점수를 얻으십시오. 연주하면서 라이브 스코어를 볼 수 있습니다!";

            lostPopupTitleString = "연결이 끊어짐";
            lostPopupInfoString = "죄송합니다, 연결이 끊어졌습니다! 당신은 내기를 잃었어요.";
            totalWinsString = "총 승리";
            areYouSureString = "확실한?";
            vipDailyCoinsBonusString = "매일 보너스 500 동전 수여";
            multiBetString = "배팅 할 금액을 선택하십시오. 이기면 동전을 두 배 벌 수 있습니다!";
            // This is the last write of the Korean branch. Control then leaves Start without
            // testing the remaining conditions.
            matchFoundString = "일치하는 모든 것을 발견했습니다!";
        }
        else if (Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.Chinese)
        {
            Debug.Log("This system is in ChineseSimplified");
            // Index 1 is the Chinese title sprite, so this branch reads only the second element.
            TitleImageRef.sprite = TitleImageLocalisedList[1];

            MainMenuBestTimeTextString = "最短时间: ";
            MainMenuCareerModeString = "职业";
            MainMenuSurvivalModeString = "生存";
            MainMenuTimeAttackModeString = "时间攻击";
            MainMenuModeUnlocksAtLev4String = "在 4 级时解锁";
            MainMenuModeUnlocksAtLev7String = "在 7 级时解锁";

            MainMenuCareerTagString = "完成目标以解锁级别";
            MainMenuSurvivalModeTagString = "快速行动生存模式！";
            MainMenuTimeAttackModeTagString = "60 秒时间攻击!";

            ModePopupTitleString = "模式被锁定";
            PopupReachLevel4ToUnlockSurvivalString = "职业等级达到 4 级，解锁生存模式";
            PopupReachLevel7ToUnlockTimeAttackString = "职业等级达到 7 级，解锁时间攻击模式";
            // PopupOkString gets a Chinese word here. The shop and no-coins popups in this branch
            // use a different two-character word written directly to their Text fields.
            PopupOkString = "好";

            optionsString = "选项";
            soundString = "声音";
            controlString = "控制";
            tutorialString = "教程";


            NewModeUnlockedString = "新模式被解锁";
            SurvivalModeUnlockString = "快速行动生存模式！";
            TimeAttackModeUnlockString = "在 60 秒内尽可能地取得分数!";
            GameOverNewItemsUnlockedTextString = "新项目被解锁";

            ScoreString = "得分";
            TimeUpString = "时间到";

            PreGameTipHeadingTextString = "提示";


            TimeString = "时间";
            BestTimeString = "最短时间";
            SecsString = "秒";

            PreGameSurvivalModeInfoString = "挑战这种快速行动生存模式，生存尽可能长的时间！";
            PreGameTimeAttackModeInfoString = "在 60 秒内尽可能地取得分数。每摧毁一发导弹，每收集一枚金币，您都会得到 2 秒的奖励！";
            PreGameFreePlayString = "自由发挥";
            rateusString = "估价";

            MainMenuHighScoreTextString = "高分：";
            MainMenuLevelTextString = "等级 ";

            // The Chinese objective fragments keep the same spacing rule: a trailing space before
            // a count and a leading space after it.
            PreGameObjectivesTextString = "目标";
            PreGameObjective1TextString1 = "在空中生存 ";
            PreGameObjective1TextString2 = " 秒";

            PreGameObjective2Text1String1 = "收集 ";
            PreGameObjective2Text1String2 = " 威力";

            PreGameObjective2Text2String3 = " 威力";
            PreGameObjective2Text2String4 = " 搞定";
            PreGameObjective3TextString1 = "破坏 ";
            PreGameObjective3TextString2 = " 使用炸弹的导弹";
            PreGameObjective4TextString = " 导弹";
            PreGameObjective5TextString = " 金币";


            // The 32 tips are overwritten in Chinese. Index 20's value starts with a space, which
            // is kept as part of the text.
            GetComponent<GUIManager>().preGameGUI.tips[0] = "从商店购买新式飞机，提高速度，增强控制";
            GetComponent<GUIManager>().preGameGUI.tips[1] = "从商店升级防护罩、增压系统和提升武器威力";
            GetComponent<GUIManager>().preGameGUI.tips[2] = "从 1 级玩到 50 级，然后解锁自由发挥模式";
            GetComponent<GUIManager>().preGameGUI.tips[3] = "完成本级目标，进入下一级";
            GetComponent<GUIManager>().preGameGUI.tips[4] = "防护罩可以保护您抵御导弹攻击几秒钟";
            GetComponent<GUIManager>().preGameGUI.tips[5] = "从商店进行威力升级，提高它们的时间限制";
            GetComponent<GUIManager>().preGameGUI.tips[6] = "升级增压系统可以让您的飞机加速飞行几秒钟";
            GetComponent<GUIManager>().preGameGUI.tips[7] = "收集武器威力让您自动向飞来的导弹射击";
            GetComponent<GUIManager>().preGameGUI.tips[8] = "从第 8 级开始，信号弹解锁";
            GetComponent<GUIManager>().preGameGUI.tips[9] = "冲击波威力会摧毁您的活动半径内所有飞来的导弹";
            GetComponent<GUIManager>().preGameGUI.tips[10] = "按 F 按钮部署信号弹并摧毁导弹";
            GetComponent<GUIManager>().preGameGUI.tips[11] = "在一个游戏中您最多可以使用 5 颗信号弹";
            GetComponent<GUIManager>().preGameGUI.tips[12] = "让导弹互相撞击，摧毁它们";
            GetComponent<GUIManager>().preGameGUI.tips[13] = "快速旋转您的飞机，避开飞来的导弹";
            GetComponent<GUIManager>().preGameGUI.tips[14] = "在游戏中收集可以在商店里使用的金币";
            GetComponent<GUIManager>().preGameGUI.tips[15] = "观看视频，获得 15 枚费金币！";
            GetComponent<GUIManager>().preGameGUI.tips[16] = "如果导弹相撞，您可以获得 20 分";
            GetComponent<GUIManager>().preGameGUI.tips[17] = "一共有 50 级，征服人与导弹之间的游戏！";
            GetComponent<GUIManager>().preGameGUI.tips[18] = "分享游戏，邀请您的朋友来超过您的分数！";
            GetComponent<GUIManager>().preGameGUI.tips[19] = "为游戏评级，喜欢的话就给 5 颗星！";
            GetComponent<GUIManager>().preGameGUI.tips[20] = " 生存模式在第 4 级解锁";
            GetComponent<GUIManager>().preGameGUI.tips[21] = "时间攻击模式在第 7 级解锁";
            GetComponent<GUIManager>().preGameGUI.tips[22] = "您在职业模式购买的飞机可以用在其他游戏模式中";
            GetComponent<GUIManager>().preGameGUI.tips[23] = "生存模式是对您的技能的真正快速的挑战";
            GetComponent<GUIManager>().preGameGUI.tips[24] = "所有 3 种游戏模式都有自己的积分榜";
            GetComponent<GUIManager>().preGameGUI.tips[25] = "购买VIP通行证以飞行具有特殊能力的飞机";
            GetComponent<GUIManager>().preGameGUI.tips[26] = "获得VIP访问7天免费试用！";
            GetComponent<GUIManager>().preGameGUI.tips[27] = "以实时多人格式与其他玩家竞争";
            GetComponent<GUIManager>().preGameGUI.tips[28] = "购买VIP通行证后，游戏中的所有飞机都会解锁并购买";
            GetComponent<GUIManager>().preGameGUI.tips[29] = "通过VIP访问7天免费试用，飞行所有飞机并删除广告";
            GetComponent<GUIManager>().preGameGUI.tips[30] = "在多人游戏中与其他在线玩家一起玩和赢取硬币";
            GetComponent<GUIManager>().preGameGUI.tips[31] = "通过VIP Access每天获得500金币的每日奖励";
            PreGameTipHeadingText.text = "提示：";

            InGameObjective1TextString = "时间目标完成";
            InGameObjective2Text1String = "威力提升目标完成";
            InGameObjective2Text2String = "威力提升目标完成";
            InGameObjective3TextString = "信号弹目标完成";
            InGameObjective4TextString = "摧毁导弹目标完成";
            InGameObjective5TextString = "金币目标完成";


            GameOverScoreLabel.text = "得分";
            GameOverHighScoreLabel.text = "高分";

            // The Chinese game-over statics. Each upgrade stage carries its number inside its own
            // literal.
            GameOverFlaresTextString = "使用信号弹摧毁导弹！";
            GameOverNewPlanesAvailableTextString = "新飞机可用- ";
            GameOverUpgradeShieldStage1TextString = "升级威力 (第 1 级)";
            GameOverUpgradeShieldStage2TextString = "升级威力 (第 2 级)";
            GameOverUpgradeShieldStage3TextString = "升级威力 (第 3 级)";
            GameOverUpgradeShieldStage4TextString = "升级威力 (第 4 级)";
            GameOverUpgradeShieldStage5TextString = "升级威力 (第 5 级)";
            GameOverUpgradeBoostStage1TextString = "增压升级(第 1 级)";
            GameOverUpgradeBoostStage2TextString = "增压升级(第 2 级)";
            GameOverUpgradeBoostStage3TextString = "增压升级(第 3 级)";
            GameOverUpgradeBoostStage4TextString = "增压升级(第 4 级)";
            GameOverUpgradeBoostStage5TextString = "增压升级(第 5 级)";

            GameOverGetFreeCoinsText.text = "免费金币";
            GameOverLevelCompleteTextString = "完成";
            GameOverTextString = "游戏结束";

            GameOverBonusLabel.text = "奖励";


            GameOverNewItemsUnlockedText.text = "新装备解锁";
            pauseText.text = "暂停";

            CoinsGUITitleText.text = "金币";
            CoinsGUIBuyCoinsRestoreText.text = "恢复";
            CoinsGUIWatchVideoAdsText.text = "观看视频，获得 \n免费金币";
            TutorialSkipText.text = "跳过";
            TutorialSkipTextString = "跳过";

            // Slot 0 starts with a run of spaces that offsets the header word, the same technique
            // the Korean and Russian branches use.
            GetComponent<GUIManager>().tutorialGUI.headerStringData[0] = "                         驾驶";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[1] = "收集金币";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[2] = "避开导弹";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[3] = "防护罩";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[4] = "增压";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[5] = "武器";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[6] = "冲击波";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[7] = "信号弹";


            // Pages 3 to 5 carry the power-up sentences. The other five pages are set to
            // string.Empty.
            GetComponent<GUIManager>().tutorialGUI.info1StringData[0] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.info1StringData[1] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.info1StringData[2] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.info1StringData[3] = "收集防护罩，保护您的飞机";
            GetComponent<GUIManager>().tutorialGUI.info1StringData[4] = "收集增压，让速度加倍";
            GetComponent<GUIManager>().tutorialGUI.info1StringData[5] = "收集武器，射出子弹并摧毁导弹";
            GetComponent<GUIManager>().tutorialGUI.info1StringData[6] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.info1StringData[7] = string.Empty;

            // flares info string data
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[0] = string.Empty;
            // Only page 7 carries a flare sentence in this branch too.
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[1] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[2] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[3] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[4] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[5] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[6] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[7] = "按 F 按钮部署信号弹";

            TutorialTitleText.text = "教程 L";

            ShopPlanesHeader.text = "飞机";
            ShopRightLockedString = "被锁定";
            ShopPowerUpHeaderText.text = "威力";
            // This prefix ends in a space, so that the level number appended to it is separated.
            ShopTopGreyUnlockTextString = "解锁等级 ";
            ShopFlaresText.text = "信号弹";
            ShopShieldText.text = "防护罩";
            ShopBoostText.text = "增压";
            // ShopAmmoText is written before the duration suffixes here, while the Japanese and
            // English branches place it differently. Each line sets a separate field, so the order
            // does not matter.
            ShopAmmoText.text = "武器";
            ShopShieldTimeTextString = " 秒";
            ShopBoostTimeTextString = " 秒";
            ShopFlaresBuyTextString = "购买";
            ShopShieldUpgradeTextString = "升级";
            ShopBoostUpgradeTextString = "升级";
            ShopWatchVideoText.text = "观看视频，获得 \n免费金币";
            ShopPopupNotEnoughCoinsText.text = "金币不足";
            ShopPopupWatchVideoText1.text = "观看";
            ShopPopupWatchVideoText2.text = "免费金币";
            ShopPopupOKButtonText.text = "好的";
            ShopPopupBuyButtonText.text = "购买";
            ShopWarningMsgText.text = "您的金币不足，无法购买此装备";
            ShopGetFreeCoinsText.text = "免费金币";


            // These are the three continue-game popups in Chinese. The labels are identical across
            // the three.
            OMCFirstPopupNoThanksText.text = "不，谢谢";
            OMCSecondPopupNoThanksText.text = "不，谢谢";
            OMCThirdPopupNoThanksText.text = "不，谢谢";
            OMCFirstPopupWatchVideoText.text = "观看视频";
            OMCSecondPopupWatchVideoText.text = "观看视频";
            OMCThirdPopupWatchVideoText.text = "观看视频";
            OMCContinuePlayingButton.text = "继续";
            OMCThankyouVideoText.text = "感谢您观看此视频！\n\n准备好时，按 继续！ ";
            OMCExtraLifeText.text = "观看视频，获得免费生命值！";

            OMCFirstPopupUseCoinsText.text = "使用金币";
            OMCSecondPopupUseCoinsText.text = "使用金币";
            OMCThirdPopupUseCoinsText.text = "使用金币";
            OMCFirstPopupExtraLifeText.text = "额外生命值";
            OMCSecondPopupExtraLifeText.text = "额外生命值";
            OMCThirdPopupExtraLifeText.text = "额外生命值";
            // Unlike the other branches, these cost strings start with a space before the number.
            OMCFirstPopupCoinCostText.text = " 50 金币";
            OMCSecondPopupCoinCostText.text = " 100 金币";
            OMCThirdPopupCoinCostText.text = " 200 金币";

            OMCNoVideosText.text = "无可用视频";

            OMCNoCoinsPopupText1.text = "金币不足";
            OMCNoCoinsPopupText2.text = "观看";
            OMCNoCoinsPopupText3.text = "免费金币";
            OMCNoCoinsPopupText4.text = "好的";
            OMCNoCoinsPopupText5.text = "购买";
            OMCNoCoinsPopupText6.text = "您的金币不足，无法购买额外生命值！";
            OMCNoCoinsPopupText7.text = "免费金币！";

            // The menu, trial and offer statics for Chinese. In this branch offerEndsString and
            // offerEndsInString differ from each other and from ValidFor.
            MenuFreeTrialTextString = "免费试用";
            MenuBuyCoinsTextString = "买硬币";
            TryThisPlaneTextString = "免费飞机试验";
            tryThisPlaneFor = "试试这架飞机";
            mins10String = "10分钟";
            StartFreeTrialString = "开启免费体验";
            ValidFor = "有效的";
            RemoveAdsString = "移除广告";
            ObjectivesCompletedString = "所有目标已完成";
            // The "\n" breaks split this prompt over three lines, the same shape as the English
            // value.
            DoYouWantToContinueString = "向后按可继续播放\n或\n升级以继续播放!";
            ContinueString = "继续";
            LevelUpString = "升级";
            offerEndsString = "优惠结束";
            offerEndsInString = "优惠结束于";
            tryNowForString = "现在尝试";
            freeString = "自由";
            fourthOfJulyString = "美国独立日";
            // tryThisPlaneFor24HrsString contains a "\n" here. The English value is a single line.
            tryThisPlaneFor24HrsString = "试试这个\n特殊的飞机";
            afterShortVideoString = "短片后";
            selectThisPlaneString = "选择这架飞机";
            hourString = "小时";
            minString = "分钟";
            secString = "秒";
            notifyTitle1String = "飞";
            notifyMsg1String = "一个新的飞机免费提供！ 来玩吧! 😁🚀";
            notifyTitle2String = "特价";
            notifyMsg2String = "在超时前索取您的特殊硬币包优惠!💰🎁";

            puchaseCoinInfoString = "购买任何硬币包也将删除广告";
            getit = "立即购买 - ";

            panelNoAdString = "目前没有视频广告，或尚未完全下载。 请等一段时间再试一次。";
            accessibleForVipString = "购买VIP访问权限";
            // Each start-with value has a "\n" inside, which splits it over two lines.
            startWithShieldString = "从10\n盾开始";
            startWithBoosterString = "从10个\n助推器开始";
            startWithShockWaveString = "从10个\n冲击波开始";
            startWithFlaresString = "从10个\n耀斑开始";

            continousFireBulletsString = "不断射击子弹";
            freeTrialString = "免费试用";
            freefor7daysString = "免费7天";
            thenString = "然后";
            perWeekString = "每个星期";
            monthlyString = "每月";
            yearlyString = "每年";
            // mostPopularString contains a "\n" in this branch only, so it takes two lines here.
            mostPopularString = "最\n受欢迎";
            validForTodayString = "只有今天";
            getAllPlanesString = "所有\n飞机";
            getVipPlanesString = "日常\n硬币";
            removeAdsString = "移除\n广告";


            // startNowString and cancleString are set after the VIP-text block here, unlike the
            // other branches. They are independent statics, so the order has no effect.
            startNowString = "现在开始";
            cancleString = "取消";

            ShopVIPPlanesHeader.text = "VIP 飞机";
            ShopRightLockedVIP.text = ShopRightLockedString;

            multiplayerModeTagString = "与其他玩家在线玩";
            multiplayerTitleString = "多人";


            // This is the Chinese multiplayer block, covering the same fields as the other
            // branches.
            noInternetString = "没有网络";
            noNetPopupInfoString = "请检查您的互联网连接，然后重试";
            matchStartsInString = "比赛开始于";
            checkingForPlayersString = "寻找你的比赛";
            errorTryAgainString = "请求匹配时出错。 请再试一次";
            noMatchFoundString = "找不到匹配！";
            insufficientCoinsString = "硬币不足";
            minCoinsRequiredForMultiplayerString = "玩多人游戏所需的最低硬币";
            moreCoinsRequiredForMultiplayerString = "对不起，您没有足够的硬币来下注";
            betString = "赌注";
            betWonString = "赌赢了";
            betLostString = "投注输了";
            wonString = "你赢了";
            lostString = "你输了";
            hitString = "导弹击中";
            deathString = "死亡";
            multiInfoString = "与其他在线玩家对战并尝试比其他玩家得分更多。 你可以在比赛中看到他们的比分！";

            lostPopupTitleString = "连接丢失";
            lostPopupInfoString = "对不起，连接丢失了！ 你输掉了赌注";
            totalWinsString = "总胜利";
            areYouSureString = "你确定？";
            vipDailyCoinsBonusString = "每日奖励500金币";
            multiBetString = "选择您想要下注的金额。 如果你赢了，你将获得双倍的硬币！";
            // This ends the Chinese branch. None of the later branches runs for this language.
            matchFoundString = "匹配发现，一切顺利！";
        }

        else if (Application.systemLanguage == SystemLanguage.Russian)
        {
            // The Russian branch sets most statics and Text fields in uppercase, but several
            // sentences are in mixed case.
            Debug.Log("This system is in Russian");
            // Index 4 is the highest index any branch reads. TitleImageLocalisedList therefore
            // needs all five sprites so that Russian devices do not throw here.
            TitleImageRef.sprite = TitleImageLocalisedList[4];

            MainMenuBestTimeTextString = "ЛУЧШЕЕ ВРЕМЯ : ";
            MainMenuCareerModeString = "КАРЬЕРА";
            MainMenuSurvivalModeString = "ВЫЖИВАНИЕ";
            MainMenuTimeAttackModeString = "ВРЕМЯ АТАКИ";
            MainMenuModeUnlocksAtLev4String = "РАЗБЛОКИРУЕТСЯ НА УРОВНЕ 4";
            MainMenuModeUnlocksAtLev7String = "РАЗБЛОКИРУЕТСЯ НА УРОВНЕ 7";

            MainMenuCareerTagString = "ПОЛНЫЕ ЦЕЛИ ДЛЯ РАЗБЛОКИРОВКИ УРОВНЕЙ";
            MainMenuSurvivalModeTagString = "ДИНАМИЧНЫЙ РЕЖИМ ВЫЖИВАНИЯ!";
            MainMenuTimeAttackModeTagString = "ВРЕМЯ АТАКИ 60 СЕКУНД!";

            ModePopupTitleString = "РЕЖИМ ЗАБЛОКИРОВАН";
            PopupReachLevel4ToUnlockSurvivalString = "ДОСТИЧЬ УРОВНЯ 4 В КАРЬЕРЕ, ЧТОБЫ РАЗБЛОКИРОВАТЬ РЕЖИМ ВЫЖИВАНИЯ";
            PopupReachLevel7ToUnlockTimeAttackString = "ДОСТИЧЬ УРОВНЯ 7 В КАРЬЕРЕ, ЧТОБЫ РАЗБЛОКИРОВАТЬ РЕЖИМ АТАКИ ВРЕМЕНИ";
            PopupOkString = "OK";

            optionsString = "ОПЦИИ";
            soundString = "ЗВУК";
            controlString = "УПРАВЛЕНИЕ";
            tutorialString = "СПРАВКА";


            NewModeUnlockedString = "НОВЫЙ РЕЖИМ РАЗБЛОКИРОВАН";
            SurvivalModeUnlockString = "ДИНАМИЧНЫЙ РЕЖИМ ВЫЖИВАНИЯ!";
            TimeAttackModeUnlockString = "ЗАРАБОТАЙТЕ СТОЛЬКО, СКОЛЬКО СМОЖЕТЕ ЗА 60 СЕКУНД!";
            GameOverNewItemsUnlockedTextString = "НОВЫЙ ЭЛЕМЕНТ(Ы) РАЗБЛОКИРОВАН";

            ScoreString = "СЧЕТ";
            TimeUpString = "ВРЕМЯ ВЫШЛО";
            PreGameTipHeadingTextString = "ПОДСКАЗКА:";



            TimeString = "ВРЕМЯ";
            BestTimeString = "ЛУЧШЕЕ ВРЕМЯ";
            SecsString = "СЕК";

            PreGameSurvivalModeInfoString = "Выдерживайте столько, сколько сможете, в этом сложном динамический режиме!";
            PreGameTimeAttackModeInfoString = "Забивайте столько, сколько сможете за 60 секунд. За каждую ракету, которую вы уничтожаете, и каждую монету, которую вы собираете, вы получаете +2 бонусных секунды!";
            PreGameFreePlayString = "СВОБОДНАЯ ИГРА";
            rateusString = "ОЦЕНИТЬ";

            MainMenuHighScoreTextString = "РЕКОРД : ";
            MainMenuLevelTextString = "УРОВЕНЬ ";

            PreGameObjectivesTextString = "ЦЕЛИ";
            // The Russian objective fragments keep the trailing-space and leading-space rule
            // around counts.
            PreGameObjective1TextString1 = "выживать ";
            PreGameObjective1TextString2 = " Сек";

            PreGameObjective2Text1String1 = "Собирать ";
            PreGameObjective2Text1String2 = " Усиления";

            PreGameObjective2Text2String3 = " Усиления";
            // This suffix is string.Empty in the Russian branch, so nothing is added after the
            // power-up fragment. Every other branch adds a short word.
            PreGameObjective2Text2String4 = string.Empty;
            PreGameObjective3TextString1 = "удар ";
            PreGameObjective3TextString2 = " Ракеты с факелами";
            PreGameObjective4TextString = " Ракеты";
            PreGameObjective5TextString = " Монеты";

            // The 32 Russian tips fill the same index order as the other branches.
            GetComponent<GUIManager>().preGameGUI.tips[0] = "Купите новые самолеты из магазина для повышения скорости и контроля";
            GetComponent<GUIManager>().preGameGUI.tips[1] = "Обновление щита, Boost & Ammo Power-up из магазина";
            GetComponent<GUIManager>().preGameGUI.tips[2] = "Играйте с уровня 1 до 50, а затем разблокируйте режим Freeplay";
            GetComponent<GUIManager>().preGameGUI.tips[3] = "Цели полного уровня, чтобы перейти на следующий уровень";
            GetComponent<GUIManager>().preGameGUI.tips[4] = "Щит защищает вас от ракет в течение нескольких секунд";
            GetComponent<GUIManager>().preGameGUI.tips[5] = "Модернизировать бонусы от магазина, чтобы увеличить их срок";
            GetComponent<GUIManager>().preGameGUI.tips[6] = "Активация ускорителя Boost Power-up позволяет вам летать на несколько секунд быстрее ";
            GetComponent<GUIManager>().preGameGUI.tips[7] = "Сбор боеприпасов Ammo Power-up позволяет вам автоматически стрелять по прилетающим ракетам";
            GetComponent<GUIManager>().preGameGUI.tips[8] = "Вспышки разблокированы с уровня 8";
            GetComponent<GUIManager>().preGameGUI.tips[9] = "Энергия ударной волны уничтожает все ракеты в вашем радиусе";
            GetComponent<GUIManager>().preGameGUI.tips[10] = "Нажмите кнопку F, чтобы развернуть вспышки и уничтожить ракеты";
            GetComponent<GUIManager>().preGameGUI.tips[11] = "Вы можете использовать максимум 5 вспышек в одной игре";
            GetComponent<GUIManager>().preGameGUI.tips[12] = "Уничтожать ракеты, заставляя их сталкиваться друг с другомr";
            GetComponent<GUIManager>().preGameGUI.tips[13] = "Быстро вращайте свой самолет, чтобы избежать попадания ракет";
            GetComponent<GUIManager>().preGameGUI.tips[14] = "Соберите монеты в игре, которые вы можете использовать в магазине";
            GetComponent<GUIManager>().preGameGUI.tips[15] = "Смотрите видео, чтобы получить +15 бесплатных монет!";
            GetComponent<GUIManager>().preGameGUI.tips[16] = "Вы получаете +20 очков, если ракеты попали друг в друга";
            GetComponent<GUIManager>().preGameGUI.tips[17] = "Всего 50 уровней для победы в противостоянии человека и pакеты!";
            GetComponent<GUIManager>().preGameGUI.tips[18] = "Поделитесь игрой и пригласите своих друзей, чтобы повысить ваш счет!";
            GetComponent<GUIManager>().preGameGUI.tips[19] = "Оцените игру и дайте 5 звезд, если вам это нравится!";
            GetComponent<GUIManager>().preGameGUI.tips[20] = "Режим выживания разблокирован на уровне 4";
            GetComponent<GUIManager>().preGameGUI.tips[21] = "Режим атаки времени разблокирован на уровне 7";
            GetComponent<GUIManager>().preGameGUI.tips[22] = "Самолеты, которые вы покупаете в режиме карьеры, можно использовать и в других режимах игры";
            GetComponent<GUIManager>().preGameGUI.tips[23] = "Режим выживания – это действительно динамичный сложный тест вашего мастерства";
            GetComponent<GUIManager>().preGameGUI.tips[24] = "Все 3 режима игры имеют свою собственную уникальную таблицу лидеров";
            GetComponent<GUIManager>().preGameGUI.tips[25] = "Купить VIP-доступ для полета на специальных самолетах";
            GetComponent<GUIManager>().preGameGUI.tips[26] = "Получите VIP-доступ с 7-дневной бесплатной пробной версией!";
            GetComponent<GUIManager>().preGameGUI.tips[27] = "Соревнуйтесь с другими игроками в многопользовательском режиме в режиме реального времени";
            GetComponent<GUIManager>().preGameGUI.tips[28] = "Удалить рекламу и разблокировать все самолеты в VIP-доступе";
            GetComponent<GUIManager>().preGameGUI.tips[29] = "Удалить рекламу и разблокировать все самолеты в VIP-доступе";
            GetComponent<GUIManager>().preGameGUI.tips[30] = "Играйте и выигрывайте монеты с другими онлайн-игроками в Мультиплеере";
            GetComponent<GUIManager>().preGameGUI.tips[31] = "Получайте ежедневный бонус в 500 монет каждый день через VIP-доступ";
            PreGameTipHeadingText.text = "ПОДСКАЗКА:";


            // These are the in-game objective-complete messages for Russian. The two power-up
            // variants share one text.
            InGameObjective1TextString = "ЗАДАЧА ВРЕМЕНИ ЗАВЕРШЕНА";
            InGameObjective2Text1String = "ЗАДАЧА ВКЛЮЧЕНИЯ ПИТАНИЯ ЗАВЕРШЕНА";
            InGameObjective2Text2String = "ЗАДАЧА ВКЛЮЧЕНИЯ ПИТАНИЯ ЗАВЕРШЕНА";
            InGameObjective3TextString = "ВСПЫШКИ ЦЕЛИ ЗАВЕРШЕНЫ";
            InGameObjective4TextString = "УНИЧТОЖИТЬ РАКЕТЫ ЦЕЛЬ ЗАВЕРШЕНА";
            InGameObjective5TextString = "ЦЕЛИ МОНЕТЫ ЗАВЕРШЕНЫ";


            GameOverScoreLabel.text = "СЧЕТ";
            GameOverHighScoreLabel.text = "РЕКОРД";

            GameOverFlaresTextString = "ИСПОЛЬЗУЙТЕ ВСПЫШКИ ДЛЯ УНИЧТОЖЕНИЯ РАКЕТ!";
            GameOverNewPlanesAvailableTextString = "ДОСТУПЕН НОВЫЙ САМОЛЕТ - ";
            // These are ten stage statics with the stage number in each literal, in the same order
            // as the other branches.
            GameOverUpgradeShieldStage1TextString = "ОБНОВЛЕНИЕ ЭНРГИИ (ЭТАП 1)";
            GameOverUpgradeShieldStage2TextString = "ОБНОВЛЕНИЕ ЭНРГИИ (ЭТАП 2)";
            GameOverUpgradeShieldStage3TextString = "ОБНОВЛЕНИЕ ЭНРГИИ (ЭТАП 3)";
            GameOverUpgradeShieldStage4TextString = "ОБНОВЛЕНИЕ ЭНРГИИ (ЭТАП 4)";
            GameOverUpgradeShieldStage5TextString = "ОБНОВЛЕНИЕ ЭНРГИИ (ЭТАП 5)";
            GameOverUpgradeBoostStage1TextString = "Повышение уровня (этап 1)";
            GameOverUpgradeBoostStage2TextString = "Повышение уровня (этап 2)";
            GameOverUpgradeBoostStage3TextString = "Повышение уровня (этап 3)";
            GameOverUpgradeBoostStage4TextString = "Повышение уровня (этап 4)";
            GameOverUpgradeBoostStage5TextString = "Повышение уровня (этап 5)";
            GameOverGetFreeCoinsText.text = "Бесплатные монеты";
            GameOverLevelCompleteTextString = "ЗАВЕРШЕНО";
            GameOverTextString = "ИГРА ЗАКОНЧЕНА";

            GameOverBonusLabel.text = "БОНУС";

            GameOverNewItemsUnlockedText.text = "НОВЫЙ ЭЛЕМЕНТ(Ы) РАЗБЛОКИРОВАН";
            pauseText.text = "ПАУЗА";


            CoinsGUITitleText.text = "МОНЕТЫ";
            CoinsGUIBuyCoinsRestoreText.text = "ВОССТАНОВИТЬ";
            CoinsGUIWatchVideoAdsText.text = "бесплатных\nмонет";
            TutorialSkipText.text = "ПРОПУСТИТЬ";
            TutorialSkipTextString = "ПРОПУСТИТЬ";

            // Slots 0, 4 and 6 start with runs of spaces that offset those headers. In the other
            // branches only slot 0 is padded.
            GetComponent<GUIManager>().tutorialGUI.headerStringData[0] = "                                ЛЕТАТЬ";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[1] = "СОБИРАТЬ МОНЕТЫ";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[2] = "УКЛОНЯЙТЕСЬ ОТ РАКЕТ";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[3] = "ЩИТ";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[4] = "          ПОВЫШЕНИЕ";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[5] = "БОЕПРИПАСЫ";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[6] = "                УДАРАЯ ВОЛНА";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[7] = "ВСПЫШКИ";

            // The same five empty pages and three info pages as every other branch.
            GetComponent<GUIManager>().tutorialGUI.info1StringData[0] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.info1StringData[1] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.info1StringData[2] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.info1StringData[3] = "УСТАНОВИТЕ ЩИТ ДЛЯ ЗАЩИТЫ СВОЕГО САМОЛЕТА";
            GetComponent<GUIManager>().tutorialGUI.info1StringData[4] = "ПРИМЕНЯЙТЕ УСКОРИТЕЛЬ ДЛЯ УДВОЕНИЯ СКОРОСТИ";
            GetComponent<GUIManager>().tutorialGUI.info1StringData[5] = "ПРИМЕНЯЙТЕ БОЕПРИПАСЫ ДЛЯ СТРЕЛЬБЫ ПУЛЯМИ И УНИЧТОЖЕНИЯ РАКЕТ";
            GetComponent<GUIManager>().tutorialGUI.info1StringData[6] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.info1StringData[7] = string.Empty;

            // flares info string data
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[0] = string.Empty;
            // Slot 7 is the only flare slot with text.
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[1] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[2] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[3] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[4] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[5] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[6] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[7] = "НАЖМИТЕ КНОПКУ F";

            TutorialTitleText.text = "РУКОВОДСТВО";

            ShopPlanesHeader.text = "САМОЛЕТЫ";
            ShopRightLockedString = "ЗАБЛОКИРОВАНО";
            ShopPowerUpHeaderText.text = "ЭНЕНРГИЯ";
            // The level prefix keeps a trailing space for the level number that follows it.
            ShopTopGreyUnlockTextString = "УРОВЕНЬ ";
            ShopFlaresText.text = "ВСПЫШКА";
            ShopShieldText.text = "ЩИТ";
            ShopBoostText.text = "УВЕЛИЧЕНИЕ";
            ShopAmmoText.text = "БОЕПРИПАСЫ";
            ShopShieldTimeTextString = " Сек";
            ShopBoostTimeTextString = " Сек";
            ShopFlaresBuyTextString = "КУПИТЬ";
            ShopShieldUpgradeTextString = "МОДЕРНИЗИРОВАТЬ";
            ShopBoostUpgradeTextString = "МОДЕРНИЗИРОВАТЬ";
            ShopWatchVideoText.text = "бесплатных\nмонет";
            ShopPopupNotEnoughCoinsText.text = "НЕДОСТАТОЧНО МОНЕТ";
            ShopPopupWatchVideoText1.text = "СМОТРЕТЬ";
            ShopPopupWatchVideoText2.text = "бесплатные монеты";
            // This is written directly to the shop popup's OK button Text.
            ShopPopupOKButtonText.text = "ОK";
            ShopPopupBuyButtonText.text = "КУПИТЬ";
            ShopWarningMsgText.text = "у вас недостаточно монет, чтобы купить этот товар";
            ShopGetFreeCoinsText.text = "бесплатные монеты";


            OMCFirstPopupNoThanksText.text = "НЕТ, СПАСИБО";
            OMCSecondPopupNoThanksText.text = "НЕТ, СПАСИБО";
            OMCThirdPopupNoThanksText.text = "НЕТ, СПАСИБО";
            OMCFirstPopupWatchVideoText.text = "СМОТРЕТЬ";
            OMCSecondPopupWatchVideoText.text = "СМОТРЕТЬ";
            OMCThirdPopupWatchVideoText.text = "СМОТРЕТЬ";
            OMCContinuePlayingButton.text = "ПРОДОЛЖИТЬ";
            // This branch's thank-you text has no "\n\n" break. The other branches split it into
            // two paragraphs.
            OMCThankyouVideoText.text = "Спасибо за просмотр видео! Нажмите «Продолжить», когда будете готовы!";
            OMCExtraLifeText.text = "СМОТРЕТЬ ВИДЕО, ЧТОБЫ ПОЛУЧИТЬ БЕСПЛАТНУЮ ЖИЗНЬ!";

            OMCFirstPopupUseCoinsText.text = "МОНЕТЫ";
            OMCSecondPopupUseCoinsText.text = "МОНЕТЫ";
            OMCThirdPopupUseCoinsText.text = "МОНЕТЫ";
            OMCFirstPopupExtraLifeText.text = "ДОПОЛНИТЕЛЬНАЯ ЖИЗНЬ";
            OMCSecondPopupExtraLifeText.text = "ДОПОЛНИТЕЛЬНАЯ ЖИЗНЬ";
            OMCThirdPopupExtraLifeText.text = "ДОПОЛНИТЕЛЬНАЯ ЖИЗНЬ";
            OMCFirstPopupCoinCostText.text = "50 МОНЕТ";
            OMCSecondPopupCoinCostText.text = "100 МОНЕТ";
            OMCThirdPopupCoinCostText.text = "200 МОНЕТ";

            OMCNoVideosText.text = "НЕТ ДОСТУПНЫХ ВИДЕО";

            OMCNoCoinsPopupText1.text = "НЕДОСТАТОЧНО МОНЕТ";
            OMCNoCoinsPopupText2.text = "СМОТРЕТЬ";
            OMCNoCoinsPopupText3.text = "Бесплатные монеты";
            OMCNoCoinsPopupText4.text = "OK";
            OMCNoCoinsPopupText5.text = "КУПИТЬ";
            OMCNoCoinsPopupText6.text = "У вас недостаточно монет, чтобы купить дополнительную жизнь!";
            OMCNoCoinsPopupText7.text = "Бесплатные монеты!";


            // The Russian menu, trial and offer statics. ValidFor and both offer-end strings share
            // one value.
            MenuFreeTrialTextString = "САМОЛЕТ";
            MenuBuyCoinsTextString = "МОНЕТЫ";
            TryThisPlaneTextString = "ПОПРОБУЙТЕ ЭТОТ САМОЛЕТ";
            tryThisPlaneFor = "Попробуйте этот самолет для";
            mins10String = "10 МИНУТ";
            StartFreeTrialString = "НАЧАТЬ СВОБОДНЫЙ СУД";
            ValidFor = "ГОДЕН ДО";
            RemoveAdsString = "УБРАТЬ РЕКЛАМУ";
            ObjectivesCompletedString = "ВСЕ ЗАДАЧИ ЗАВЕРШЕНЫ";
            DoYouWantToContinueString = "Нажмите, чтобы продолжить воспроизведение или уровень вверх, чтобы продолжить!";
            ContinueString = "ПРОДОЛЖИТЬ";
            LevelUpString = "УРОВЕНЬ ПОВЫШЕН";
            offerEndsString = "ГОДЕН ДО";
            offerEndsInString = "ГОДЕН ДО";
            tryNowForString = "ПОПРОБУЙТЕ СЕЙЧАС";
            freeString = "СВОБОДНО";
            fourthOfJulyString = "АМЕРИКАНСКИЙ ДЕНЬ НЕЗАВИСИМОСТИ";
            tryThisPlaneFor24HrsString = "ИСПОЛЬЗУЙТЕ ЭТОТ СПЕЦИАЛЬНЫЙ САМОЛЕТ!";
            afterShortVideoString = "ПОСЛЕ КОРОТКОГО ВИДЕО";
            selectThisPlaneString = "ВЫБЕРИТЕ ЭТО САМОЛЕТ";
            // The time-unit labels reuse the same Latin abbreviations as the English branch.
            hourString = "HR";
            minString = "MIN";
            secString = "SEC";
            // These are the notification titles and messages. The second title here differs in
            // wording from the other branches' special-offer title.
            notifyTitle1String = "летать";
            notifyMsg1String = "Новый самолет доступен бесплатно! Приходите играть с этим! 😁🚀";
            notifyTitle2String = "сбор монет";
            notifyMsg2String = "Заявите о своем пакете специальных монет, прежде чем он истечет!💰🎁";

            puchaseCoinInfoString = "Покупка любых монетных пакетов также удалит рекламу";
            getit = "КУПИ СЕЙЧАС - ";

            panelNoAdString = "Нет видеообъявлений, доступных в настоящее время, или они еще не были полностью загружены. Подождите некоторое время и повторите попытку.";
            accessibleForVipString = "ПОКУПКА VIP ДОСТУП";
            // The start-with strings here contain no "\n", unlike the Chinese and Japanese values.
            startWithShieldString = "НАЧАЛО С 10 ЩИТАМИ";
            startWithBoosterString = "НАЧАЛО С 10 БУСТЕРОВ";
            startWithShockWaveString = "НАЧАЛО С 10 СВЕТОВЫХ ВОЛН";
            startWithFlaresString = "НАЧАЛО С 10 ФЛАРИНАМИ";
            continousFireBulletsString = "НЕПРЕРЫВНЫЕ ПОЖАРНЫЕ БЮЛЛЕТЫ";
            freeTrialString = "СВОБОДНО";
            freefor7daysString = "БЕСПЛАТНО НА 7 ДНЕЙ";
            thenString = "ТОГДА";
            perWeekString = "В НЕДЕЛЮ";
            monthlyString = "В МЕСЯЦ";
            yearlyString = "В ГОД";
            mostPopularString = "САМЫЙ ПОПУЛЯРНЫЙ";
            validForTodayString = "CЕГОДНЯ";
            getAllPlanesString = "ВСЕ САМОЛЕТЫ";
            getVipPlanesString = "ЕЖЕДНЕВНЫЕ МОНЕТЫ";
            removeAdsString = "УБРАТЬ РЕКЛАМУ";

            // Set after the VIP text block, in the same position as in the English branch.
            startNowString = "НАЧАЛО";
            cancleString = "ОТМЕНА";

            ShopVIPPlanesHeader.text = "VIP САМОЛЕТЫ";
            ShopRightLockedVIP.text = ShopRightLockedString;

            multiplayerModeTagString = "Играйте в онлайн с другими игроками";
            multiplayerTitleString = "Мультиплеер";


            // This is the Russian multiplayer block, setting the same statics in the same order.
            noInternetString = "Без интернета";
            noNetPopupInfoString = "Проверьте подключение к Интернету и повторите попытку.";
            matchStartsInString = "Матч начинается с";
            checkingForPlayersString = "Поиск вашего оппонента";
            errorTryAgainString = "При запросе матча произошла ошибка. Пожалуйста, попробуйте еще раз";
            noMatchFoundString = "Ничего не найдено!";
            insufficientCoinsString = "Недостаточно монет";
            minCoinsRequiredForMultiplayerString = "Минимальные монеты, необходимые для игры в мультиплеер";
            moreCoinsRequiredForMultiplayerString = "Извините, у вас нет достаточного количества монет для размещения ставки";
            betString = "пари";
            betWonString = "вона";
            betLostString = "потерял";
            wonString = "Ты победил";
            lostString = "Ты проиграла";
            hitString = "Ракетные хиты";
            deathString = "Смертей";
            multiInfoString = "Играйте против других онлайн-игроков и набирайте больше, чем другой игрок. Посмотрите их живой счет, когда играете!";

            lostPopupTitleString = "Соединение потеряно";
            lostPopupInfoString = "Извините, соединение потеряно! Вы потеряли ставку";
            totalWinsString = "Всего побед";
            areYouSureString = "Конечно?";
            vipDailyCoinsBonusString = "Ежедневный бонус 500 монет";
            multiBetString = "Выберите сумму, которую вы хотите сделать. Заработайте дважды, если выиграете!";
            // This ends the Russian branch.
            matchFoundString = "Матч найден, все лучшее!";
        }
        else
        {
            // This is the fallback branch: it runs for every system language not matched above,
            // not only English.
            Debug.Log("This system is in English");
            // Index 0 is the fallback title sprite. This is the only element this branch reads, so
            // a one-element list is enough when the device language matches none of the earlier
            // conditions.
            TitleImageRef.sprite = TitleImageLocalisedList[0];

            // The trailing " : " separates the label from an appended score. For example,
            // "HighScore : " followed by 120 gives "HighScore : 120".
            MainMenuHighScoreTextString = "HighScore : ";
            // The trailing space separates the level number. For example, "Level " followed by 5
            // gives "Level 5".
            MainMenuLevelTextString = "Level ";
            MainMenuBestTimeTextString = "Best Time : ";
            MainMenuCareerModeString = "CAREER";
            MainMenuSurvivalModeString = "SURVIVAL";
            MainMenuTimeAttackModeString = "TIME ATTACK";
            MainMenuModeUnlocksAtLev4String = "UNLOCKS AT LEVEL 4";
            MainMenuModeUnlocksAtLev7String = "UNLOCKS AT LEVEL 7";

            MainMenuCareerTagString = "Complete Objectives to Unlock Levels";
            MainMenuSurvivalModeTagString = "FAST-PACED ACTION SURVIVAL MODE!";
            MainMenuTimeAttackModeTagString = "60 SECONDS TIME ATTACK!";

            ModePopupTitleString = "MODE IS LOCKED";
            // These are the locked-mode popup statics. The level numbers 4 and 7 appear only as
            // literal text here and in tips 20 and 21.
            PopupReachLevel4ToUnlockSurvivalString = "REACH LEVEL 4 IN CAREER TO UNLOCK SURVIVAL MODE";
            PopupReachLevel7ToUnlockTimeAttackString = "REACH LEVEL 7 IN CAREER TO UNLOCK TIME ATTACK MODE";
            PopupOkString = "OK";

            optionsString = "OPTIONS";
            soundString = "SOUND";
            controlString = "CONTROL";
            tutorialString = "TUTORIAL";

            NewModeUnlockedString = "NEW MODE UNLOCKED";
            SurvivalModeUnlockString = "A FAST-PACED ACTION SURVIVAL MODE!";
            TimeAttackModeUnlockString = "Score as much as you can in 60 Seconds!";
            GameOverNewItemsUnlockedTextString = "New Item(s) Unlocked";
            ScoreString = "SCORE";
            TimeUpString = "TIME UP";
            PreGameTipHeadingTextString = "TIP";

            TimeString = "TIME";
            BestTimeString = "BEST TIME";
            SecsString = "SECS";

            PreGameSurvivalModeInfoString = "Survive for as long as you can in this Challenging Fast Paced Action Mode!";
            PreGameTimeAttackModeInfoString = "Score as much as you can in 60 seconds. For every Missile you destroy and every coin you collect, you get +2 Bonus seconds!";
            PreGameFreePlayString = "FREE PLAY";
            rateusString = "RATE US";

            PreGameObjectivesTextString = "Objectives";
            // Placing a count between the two fragments builds the sentence. For example, "Survive
            // in air for " + "30" + " secs" gives "Survive in air for 30 secs".
            PreGameObjective1TextString1 = "Survive in air for ";
            PreGameObjective1TextString2 = " secs";
            // The power-up fragments follow the same rule. For example, "Collect " + "3" + "
            // Power-ups" gives "Collect 3 Power-ups".
            PreGameObjective2Text1String1 = "Collect ";
            PreGameObjective2Text1String2 = " Power-ups";
            PreGameObjective2Text2String3 = " Power-up";
            PreGameObjective2Text2String4 = " done";
            // For example, "Destroy " + "2" + " Missiles with Flares" gives "Destroy 2 Missiles
            // with Flares". Fragments 4 and 5 below carry only a leading space, so they are meant
            // to come after their count.
            PreGameObjective3TextString1 = "Destroy ";
            PreGameObjective3TextString2 = " Missiles with Flares";
            PreGameObjective4TextString = " Missiles";
            PreGameObjective5TextString = " Coins";

            // These are the English tips in slots 0 to 31. The same index in every branch holds
            // the same tip.
            GetComponent<GUIManager>().preGameGUI.tips[0] = "Buy new Planes from the Shop for faster speed & control";
            GetComponent<GUIManager>().preGameGUI.tips[1] = "Upgrade Shield, Boost & Ammo Power-ups from the Shop";
            GetComponent<GUIManager>().preGameGUI.tips[2] = "Play from Level 1 to 50 and then unlock the Freeplay mode";
            GetComponent<GUIManager>().preGameGUI.tips[3] = "Complete Level Objectives to proceed to the next level";
            GetComponent<GUIManager>().preGameGUI.tips[4] = "Shield protects you from incoming missiles for a few seconds";
            GetComponent<GUIManager>().preGameGUI.tips[5] = "Upgrade Power-ups from the Shop to increase their time limit";
            GetComponent<GUIManager>().preGameGUI.tips[6] = "Boost Power-up makes your plane go faster for a few seconds";
            GetComponent<GUIManager>().preGameGUI.tips[7] = "Collecting Ammo Power-up lets you auto-shoot at incoming missiles";
            GetComponent<GUIManager>().preGameGUI.tips[8] = "Flares are unlocked from Level 8";
            GetComponent<GUIManager>().preGameGUI.tips[9] = "Shock Wave Power-up destroys all missiles in your radius";
            GetComponent<GUIManager>().preGameGUI.tips[10] = "Press the F button to deploy flares and Destroy Missiles";
            GetComponent<GUIManager>().preGameGUI.tips[11] = "You can use a maximum of 5 flares in one game";
            GetComponent<GUIManager>().preGameGUI.tips[12] = "Destroy missiles by making them collide into each other";
            GetComponent<GUIManager>().preGameGUI.tips[13] = "Swirl your plane fast to avoid incoming missiles";
            GetComponent<GUIManager>().preGameGUI.tips[14] = "Collect coins in the game which you can use in the shop";
            GetComponent<GUIManager>().preGameGUI.tips[15] = "Watch Videos to get +15 Free Coins!";
            GetComponent<GUIManager>().preGameGUI.tips[16] = "You get +20 score if missiles hit each other";
            GetComponent<GUIManager>().preGameGUI.tips[17] = "Total of 50 Levels to conquer in Man Vs. Missiles!";
            GetComponent<GUIManager>().preGameGUI.tips[18] = "Share the game and invite your friends to beat your score!";
            GetComponent<GUIManager>().preGameGUI.tips[19] = "Rate the game and give it 5 stars if you like it!";
            GetComponent<GUIManager>().preGameGUI.tips[20] = "Survival Mode is unlocked at Level 4";
            GetComponent<GUIManager>().preGameGUI.tips[21] = "Time Attack Mode is unlocked at Level 7";
            GetComponent<GUIManager>().preGameGUI.tips[22] = "Planes that you buy in Career mode can be used in other game modes";
            GetComponent<GUIManager>().preGameGUI.tips[23] = "Survival Mode is a truly fast-paced challenging test of your skill";
            GetComponent<GUIManager>().preGameGUI.tips[24] = "All the 3 game modes have their own unique leaderboard";
            GetComponent<GUIManager>().preGameGUI.tips[25] = "Buy VIP Access to fly planes with special abilities";
            GetComponent<GUIManager>().preGameGUI.tips[26] = "Get VIP Access with 7 day Free Trial!";
            GetComponent<GUIManager>().preGameGUI.tips[27] = "Compete with other players in real time multiplayer format";
            GetComponent<GUIManager>().preGameGUI.tips[28] = "All Planes in the game are unlocked & bought once you buy VIP Access";
            GetComponent<GUIManager>().preGameGUI.tips[29] = "Fly all Planes & Remove Ads with 7-day Free Trial of VIP Access";
            GetComponent<GUIManager>().preGameGUI.tips[30] = "Play and win coins with other online players in Multiplayer";
            GetComponent<GUIManager>().preGameGUI.tips[31] = "Get a Daily Bonus of 500 Coins everyday through VIP Access";
            // This is written after all 32 tip slots, so a failure in the tips block leaves the
            // heading unchanged.
            PreGameTipHeadingText.text = "Tip:";

            // These are the English objective-complete messages. Text1String is the plural form
            // and Text2String the singular form of the power-up message.
            InGameObjective1TextString = "Time Objective Complete";
            InGameObjective2Text1String = "Power-Ups Objective Complete";
            InGameObjective2Text2String = "Power-Up Objective Complete";
            InGameObjective3TextString = "Flares Objective Complete";
            InGameObjective4TextString = "Destroy Missiles Objective Complete";
            InGameObjective5TextString = "Coins Objective Complete";

            GameOverScoreLabel.text = "Score";
            GameOverHighScoreLabel.text = "HighScore";

            // These are the game-over statics. GameOverNewPlanesAvailableTextString ends in " - "
            // so that a name appended to it is set off by a dash.
            GameOverFlaresTextString = "Use Flares to destroy Missiles!";
            GameOverNewPlanesAvailableTextString = "New Plane available - ";
            GameOverUpgradeShieldStage1TextString = "Upgrade Power-ups (Stage 1)";
            GameOverUpgradeShieldStage2TextString = "Upgrade Power-ups (Stage 2)";
            GameOverUpgradeShieldStage3TextString = "Upgrade Power-ups (Stage 3)";
            GameOverUpgradeShieldStage4TextString = "Upgrade Power-ups (Stage 4)";
            GameOverUpgradeShieldStage5TextString = "Upgrade Power-ups (Stage 5)";
            GameOverUpgradeBoostStage1TextString = "Upgrade Boost (Stage 1)";
            GameOverUpgradeBoostStage2TextString = "Upgrade Boost (Stage 2)";
            GameOverUpgradeBoostStage3TextString = "Upgrade Boost (Stage 3)";
            GameOverUpgradeBoostStage4TextString = "Upgrade Boost (Stage 4)";
            GameOverUpgradeBoostStage5TextString = "Upgrade Boost (Stage 5)";
            GameOverGetFreeCoinsText.text = "Free coins";
            GameOverLevelCompleteTextString = "Completed";
            GameOverTextString = "Game Over";

            GameOverBonusLabel.text = "BONUS";

            GameOverNewItemsUnlockedText.text = "New Item(s) Unlocked";
            pauseText.text = "Pause";

            // These are coin screen Text writes. The "\n" in the video button text puts "free
            // coins" on its own line.
            CoinsGUITitleText.text = "Coins";
            CoinsGUIBuyCoinsRestoreText.text = "Restore";
            CoinsGUIWatchVideoAdsText.text = "watch video for \nfree coins";
            TutorialSkipText.text = "SKIP";
            TutorialSkipTextString = "SKIP";

            // The gap of spaces in slot 0 is part of the value. Slots 1 to 7 are single phrases.
            GetComponent<GUIManager>().tutorialGUI.headerStringData[0] = "USE                   TO TURN";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[1] = "COLLECT COINS";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[2] = "AVOID MISSILES";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[3] = "SHIELD";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[4] = "BOOST";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[5] = "AMMO";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[6] = "Shock Wave";
            GetComponent<GUIManager>().tutorialGUI.headerStringData[7] = "FLARES";

            // The info sentences appear only on pages 3 to 5. The remaining pages are set to
            // string.Empty.
            GetComponent<GUIManager>().tutorialGUI.info1StringData[0] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.info1StringData[1] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.info1StringData[2] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.info1StringData[3] = "COLLECT SHIELD TO SAFEGUARD YOUR PLANE";
            GetComponent<GUIManager>().tutorialGUI.info1StringData[4] = "COLLECT BOOST TO DOUBLE UP YOUR SPEED";
            GetComponent<GUIManager>().tutorialGUI.info1StringData[5] = "COLLECT AMMO TO FIRE BULLETS AND DESTROY MISSILES";
            GetComponent<GUIManager>().tutorialGUI.info1StringData[6] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.info1StringData[7] = string.Empty;

            // flares info string data
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[0] = string.Empty;
            // Page 7 is the only page with flare info text.
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[1] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[2] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[3] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[4] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[5] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[6] = string.Empty;
            GetComponent<GUIManager>().tutorialGUI.flareInfoStringData[7] = "PRESS F BUTTON TO DEPLOY FLARES";

            TutorialTitleText.text = "TUTORIAL";

            ShopPlanesHeader.text = "Planes";
            ShopRightLockedString = "Locked";
            ShopPowerUpHeaderText.text = "Power-Ups";
            // For example, "Unlocks at Level " followed by 8 gives "Unlocks at Level 8".
            ShopTopGreyUnlockTextString = "Unlocks at Level ";
            ShopFlaresText.text = "Flares";
            ShopShieldText.text = "Shield";
            ShopBoostText.text = "Boost";
            ShopAmmoText.text = "Ammo";
            ShopShieldTimeTextString = " secs";
            ShopBoostTimeTextString = " secs";
            ShopFlaresBuyTextString = "Buy";
            ShopShieldUpgradeTextString = "Upgrade";
            ShopBoostUpgradeTextString = "Upgrade";
            ShopWatchVideoText.text = "watch video for\nfree coins";
            ShopPopupNotEnoughCoinsText.text = "not enough coins";
            ShopPopupWatchVideoText1.text = "watch";
            ShopPopupWatchVideoText2.text = "free coins";
            ShopPopupOKButtonText.text = "ok";
            ShopPopupBuyButtonText.text = "Buy";
            ShopWarningMsgText.text = "you do not have sufficient coins to buy this item";
            ShopGetFreeCoinsText.text = "free coins";

            OMCFirstPopupNoThanksText.text = "No Thanks";
            OMCSecondPopupNoThanksText.text = "No Thanks";
            OMCThirdPopupNoThanksText.text = "No Thanks";
            OMCFirstPopupWatchVideoText.text = "Watch Video";
            OMCSecondPopupWatchVideoText.text = "Watch Video";
            OMCThirdPopupWatchVideoText.text = "Watch Video";
            OMCContinuePlayingButton.text = "Continue";
            OMCThankyouVideoText.text = "Thank you for watching the video!\n\nPress continue when ready!";
            OMCExtraLifeText.text = "Watch video to get a Free Life!";

            OMCFirstPopupUseCoinsText.text = "Use Coins";
            OMCSecondPopupUseCoinsText.text = "Use Coins";
            OMCThirdPopupUseCoinsText.text = "Use Coins";
            OMCFirstPopupExtraLifeText.text = "Extra Life";
            OMCSecondPopupExtraLifeText.text = "Extra Life";
            OMCThirdPopupExtraLifeText.text = "Extra Life";
            OMCFirstPopupCoinCostText.text = "50 Coins";
            OMCSecondPopupCoinCostText.text = "100 Coins";
            OMCThirdPopupCoinCostText.text = "200 Coins";

            OMCNoVideosText.text = "No Videos Available";

            OMCNoCoinsPopupText1.text = "Not Enough Coins";
            OMCNoCoinsPopupText2.text = "Watch";
            OMCNoCoinsPopupText3.text = "Free Coins";
            OMCNoCoinsPopupText4.text = "OK";
            OMCNoCoinsPopupText5.text = "Buy";
            OMCNoCoinsPopupText6.text = "You do not have sufficient coins to buy extra life!";
            OMCNoCoinsPopupText7.text = "Free Coins!";

            // These are the English menu, trial and offer statics. This branch gives distinct
            // values to ValidFor, offerEndsString and offerEndsInString.
            MenuFreeTrialTextString = "FREE TRIAL";
            MenuBuyCoinsTextString = "BUY COINS";
            TryThisPlaneTextString = "TRY THIS PLANE";
            tryThisPlaneFor = "TRY THIS PLANE FOR";
            mins10String = "10 MINS.";
            StartFreeTrialString = "START FREE TRIAL";
            ValidFor = "VALID FOR";
            RemoveAdsString = "REMOVE ADS";
            ObjectivesCompletedString = "ALL OBJECTIVES COMPLETED";
            // The two "\n" breaks put "OR" on its own middle line.
            DoYouWantToContinueString = "PRESS BACK TO CONTINUE PLAYING \nOR \nLEVEL UP TO PROCEED!";
            ContinueString = "CONTINUE";
            LevelUpString = "LEVEL UP";
            offerEndsString = "OFFER ENDS";
            offerEndsInString = "OFFER ENDS IN";
            tryNowForString = "TRY NOW FOR";
            freeString = "FREE";
            fourthOfJulyString = "FOURTH OF JULY";
            tryThisPlaneFor24HrsString = "USE THIS PLANE FOR LIMITED TIME!";
            afterShortVideoString = "AFTER A SHORT VIDEO";
            selectThisPlaneString = "SELECT THIS PLANE";
            // These are the unit labels for countdowns built from separate hour, minute and second
            // values.
            hourString = "HR";
            minString = "MIN";
            secString = "SEC";
            // These are the notification title and message pairs. Each message ends in two emoji,
            // which take four chars of the string's Length.
            notifyTitle1String = "Fly";
            notifyMsg1String = "A new PLANE is available for FREE! Come play with it! 😁🚀";
            notifyTitle2String = "Special Offer";
            notifyMsg2String = "Claim your Special Coins Pack offer before it times out! 💰🎁";

            puchaseCoinInfoString = "Purchase of any coin packs will also remove ads";
            // For example, "BUY NOW - " followed by a price text gives "BUY NOW - " plus that
            // text.
            getit = "BUY NOW - ";

            panelNoAdString = "No Video Ads currently available, or it has not yet been fully downloaded.";
            accessibleForVipString = "Buy VIP Access";
            // The English start-with strings have no "\n", so any wrapping is left to each Text's
            // width.
            startWithShieldString = "Start With 10 Shields";
            startWithBoosterString = "Start With 10 Boosters";
            startWithShockWaveString = "Start With 10 Shockwaves";
            startWithFlaresString = "Start With 10 Flares";
            continousFireBulletsString = "Continuously Fire Bullets";
            freeTrialString = "FREE TRIAL";
            freefor7daysString = "FREE FOR 7 DAYS";
            thenString = "THEN";
            perWeekString = "PER WEEK";
            monthlyString = "MONTHLY";
            yearlyString = "YEARLY";
            mostPopularString = "MOST POPULAR";
            validForTodayString = "VALID FOR TODAY";
            // These three labels each contain a "\n", which puts each one on two lines.
            getAllPlanesString = "GET ALL\nPLANES";
            getVipPlanesString = "DAILY\nCOINS";
            removeAdsString = "REMOVE\nADS";

            startNowString = "START NOW";
            cancleString = "CANCEL";

            ShopVIPPlanesHeader.text = "VIP PLANES";
            ShopRightLockedVIP.text = ShopRightLockedString;

            multiplayerModeTagString = "Play online with other players";
            multiplayerTitleString = "Multiplayer";

            // This is the English multiplayer block, the same fields as every other branch.
            noInternetString = "No Internet";
            noNetPopupInfoString = "Please check your internet connection and try again";
            matchStartsInString = "Match starts in";
            checkingForPlayersString = "Finding your match";
            errorTryAgainString = "There was an error in requesting a match. Please try again";
            noMatchFoundString = "No match found!";
            insufficientCoinsString = "Insufficient Coins";
            minCoinsRequiredForMultiplayerString = "Minimum coins required to play multiplayer";
            moreCoinsRequiredForMultiplayerString = "Sorry, you do not have sufficient coins to place this Bet";
            betString = "Bet";
            betWonString = "Bet Won";
            betLostString = "Bet Lost";
            wonString = "You Won";
            lostString = "You Lost";
            hitString = "Missile Hits";
            deathString = "Deaths";
            multiInfoString = "Play against other online players and try to score more than the other player. You can see their live score as you play!";

            lostPopupTitleString = "Connection Lost";
            lostPopupInfoString = "Sorry, Match Connection Lost! You Lost Your Bet";
            totalWinsString = "Total Wins";
            // The "\n" puts "Sure?" on its own line. The other branches keep this text on one
            // line.
            areYouSureString = "Are You\nSure?";
            vipDailyCoinsBonusString = "Daily bonus 500 coins awarded";
            multiBetString = "Choose the amount you wish to Bet. You will earn double the coins if you Win!";
            // This is the last assignment of the fallback branch. Start ends here, and none of
            // these values is written again unless Start runs on another instance.
            matchFoundString = "Match Found, all the best!";
        }
    }

}
