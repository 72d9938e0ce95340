/// <summary>
/// The saved player state: subscription, selected and trial planes, multiplayer identity.
/// Times are DateTime ticks.
/// </summary>
[System.Serializable]
public class SaveState
{
    public bool isVIPSub;
    public bool isServerVIPSub;
    public long vipExpireDate;
    public bool googleSignIn;
    public int vipPlaneSelected;

    // "PlayerID" and an empty social id mean not yet chosen; MultiPregame replaces them.
    public string multiPlayerId = "PlayerID";
    public string multiSocialId = string.Empty;
    public int multiWins;

    public bool shieldPlaneSelected;
    public bool boosterPlaneSelected;
    public bool shockwavePlaneSelected;
    public bool flarePlaneSelected;
    public bool shooterPlaneSelected;
    public int planeFlareCount;

    public bool isTrial;
    public int trialPlaneTries;
    public ulong trytime;
    public ulong gameStartTime;
    public ulong gameStartTimeUSJet;
    public float timeForNewTrialPlane;
    public string todayShopItem = string.Empty;
    public bool planeTried;
    public bool isUSJetTrial;
    public bool USJetTrialOver;

    // 0 none, 1 the daily trial plane's video, 2 the holiday jet's video.
    public int rewardAdId;
}
