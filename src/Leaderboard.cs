using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Reports to and shows the Play Games leaderboard of the mode being played: career high score,
/// survival best time, time attack high score, multiplayer total wins.
/// </summary>
public class Leaderboard : MonoBehaviour
{
    public static Leaderboard instance;

    void Awake()
    {
        instance = this;
    }

    string Board()
    {
        if (ModeSelector.instance.gameMode == GameMode.survival)
        {
            return GPGSIds.leaderboard_survival_best_time;
        }
        if (ModeSelector.instance.gameMode == GameMode.timeattack)
        {
            return GPGSIds.leaderboard_time_attack_high_score;
        }
        if (ModeSelector.instance.gameMode == GameMode.multiplayer)
        {
            return GPGSIds.leaderboard_total_multiplayer_wins;
        }
        return GPGSIds.leaderboard_career_high_score;
    }

    public void reportScore(int score)
    {
        string board = Board();
        PlayGamesPlatform.Instance.ReportScore(score, board, (bool success) =>
        {
            Debug.Log("Score " + score + " reported to " + board + ": " + success);
        });
    }

    public void showLeaderboard()
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI(Board());
    }
}
