namespace CurvyPath
{
    /// <summary>
    /// Message names that PlatformControl sends to the Android app and parses from it.
    /// </summary>
    public enum MSGTYPE
    {
        HIDELOGO,
        GAMEHALL,
        GAMEOVER,
        GOLD,
        LOCK,
        RELIFE,
        NOAD
    }
}
