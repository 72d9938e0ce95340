// Stands in for the Google Play Games plugin types that src/ lacks (namespaces GooglePlayGames,
// GooglePlayGames.BasicApi, Com.Google.Android.Gms.Common.Api). The player is never signed in and
// has no picture; reported scores are kept per leaderboard (the best one) and the leaderboard
// call prints them.
using System;
using System.Collections.Generic;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        static PlayGamesPlatform instance;
        readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null) instance = new PlayGamesPlatform();
                return instance;
            }
        }

        public bool IsAuthenticated() { return false; }

        public string GetUserImageUrl() { return null; }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!bestScores.TryGetValue(board, out long best) || score > best)
                bestScores[board] = score;
            callback?.Invoke(true);
        }

        public void ShowLeaderboardUI(string board)
        {
            if (bestScores.TryGetValue(board, out long best))
                UnityEngine.Engine.Print("Leaderboard " + board + ": " + best);
            else
                UnityEngine.Engine.Print("Leaderboard " + board + ": no scores");
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum ResponseStatus { InternalError = -1, Success = 1 }

    /// <summary>The base of the plugin's Player; the game never reads a profile.</summary>
    public class PlayGamesUserProfile
    {
        public PlayGamesUserProfile(string displayName, string playerId, string avatarUrl) { }
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>The status that an API call's Result carries.</summary>
    public class Status { }
}
