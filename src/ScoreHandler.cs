using UnityEngine;

/// <summary>
/// The round's score and survival time, the high scores of each mode, games played and coins, all
/// kept in PlayerPrefs. Coins live under "SPECIALPOINTS", which the multiplayer screens also
/// read and write directly, so they are always read from there.
/// </summary>
public class ScoreHandler : MonoBehaviour
{
    public static ScoreHandler instance;

    public int score;
    public int time;
    public int highScore;
    public int highScoreS;
    public int highScoreTA;
    public int bestTime;
    public int numberOfGames;

    public int specialPoints
    {
        get { return PlayerPrefs.GetInt("SPECIALPOINTS"); }
    }

    void Awake()
    {
        instance = this;
        highScore = PlayerPrefs.GetInt("HighScore");
        highScoreS = PlayerPrefs.GetInt("HighScoreS");
        highScoreTA = PlayerPrefs.GetInt("HighScoreTA");
        bestTime = PlayerPrefs.GetInt("BestTime");
        numberOfGames = PlayerPrefs.GetInt("NumberOfGames");
    }

    void Store(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Raises the round's score and, past it, the high score of the mode being played.
    /// </summary>
    public void increaseScore(int amount)
    {
        score += amount;
        if (ModeSelector.instance.gameMode == GameMode.career && score > highScore)
        {
            highScore = score;
            Store("HighScore", highScore);
        }
        else if (ModeSelector.instance.gameMode == GameMode.survival && score > highScoreS)
        {
            highScoreS = score;
            Store("HighScoreS", highScoreS);
        }
        else if (ModeSelector.instance.gameMode == GameMode.timeattack && score > highScoreTA)
        {
            highScoreTA = score;
            Store("HighScoreTA", highScoreTA);
        }
    }

    /// <summary>
    /// Survival: the seconds survived this round, whole seconds; a longer flight is the new best.
    /// </summary>
    public void TimeChange(float timeSurvived)
    {
        time = (int)timeSurvived;
        if (time > bestTime)
        {
            bestTime = time;
            Store("BestTime", bestTime);
        }
    }

    public void increaseSpecialPoints(int amount)
    {
        Store("SPECIALPOINTS", specialPoints + amount);
    }

    public void removeSpecialPoints(int amount)
    {
        Store("SPECIALPOINTS", specialPoints - amount);
    }

    public void incrementNumberOfGames()
    {
        numberOfGames++;
        Store("NumberOfGames", numberOfGames);
    }

    public void reset()
    {
        score = 0;
        time = 0;
    }
}
