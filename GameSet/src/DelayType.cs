namespace GameSetLib
{
    /// <summary>
    /// How a recorded macro takes its delays.
    /// </summary>
    public enum DelayType
    {
        FIXED,
        RECORD,
        NODELAY
    }
}
