/// <summary>
/// Game modes: scripted missions or open world play.
/// </summary>
public enum GameMode
{
    Missions,
    OpenWorld
}
