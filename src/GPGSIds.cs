/// <summary>
/// Groups string constants that identify leaderboards and achievements, so callers can refer to
/// each one by a readable member name instead of its raw ID.
/// </summary>
public static class GPGSIds
{
    /// <summary>
    /// Leaderboard and achievement constants are interleaved, and each name's prefix tells which
    /// kind it is.
    /// </summary>
    public const string leaderboard_survival_best_time = "LEADERBOARD_ID_PLACEHOLDER_1";
    public const string achievement_new_plane = "ACHIEVEMENT_ID_PLACEHOLDER_1";
    public const string achievement_missile_attack = "ACHIEVEMENT_ID_PLACEHOLDER_2";
    public const string leaderboard_time_attack_high_score = "LEADERBOARD_ID_PLACEHOLDER_2";
    public const string achievement_airforce_general = "ACHIEVEMENT_ID_PLACEHOLDER_3";
    public const string achievement_read_the_manual = "ACHIEVEMENT_ID_PLACEHOLDER_4";
    public const string leaderboard_total_multiplayer_wins = "LEADERBOARD_ID_PLACEHOLDER_3";
    public const string achievement_license_to_fly = "ACHIEVEMENT_ID_PLACEHOLDER_5";
    public const string leaderboard_career_high_score = "LEADERBOARD_ID_PLACEHOLDER_4";
}
