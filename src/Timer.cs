using UnityEngine;

/// <summary>
/// Counts the round's flown time: while a round is being played and its plane is in the air (not
/// in pause, between rounds or after a crash).
/// </summary>
public class Timer : MonoBehaviour
{
    public static Timer instance;
    public float timer;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (GameManager.instance.gameState == GameManager.GameState.game && Plane.instance != null)
        {
            timer += Time.deltaTime;
        }
    }

    public void ResetTimer()
    {
        timer = 0;
    }

    /// <summary>
    /// Whole minutes and seconds, each part formatted by its side of the ':' in format; e.g.
    /// 125.7 with "#00:00" gives "02:05".
    /// </summary>
    public static string FloatToTime(float toConvert, string format)
    {
        string[] parts = format.Split(':');
        int seconds = (int)toConvert;
        return (seconds / 60).ToString(parts[0]) + ":" + (seconds % 60).ToString(parts[1]);
    }
}
