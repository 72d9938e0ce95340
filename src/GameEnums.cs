/// <summary>
/// Declares the game modes and the two kinds of content a scroll list can show.
/// </summary>
public enum GameMode
{
    career,
    multiplayer,
    survival,
    timeattack
}

public enum ScrollContent
{
    gameModes,
    vipPlanes
}
