namespace GameSetLib
{
    /// <summary>
    /// Power plans in the order of the RB_BAL, RB_SAV, RB_PER and RB_SUP buttons.
    /// </summary>
    public enum PMPIndex
    {
        BALANCE = 0,
        SAVING = 1,
        PERFORMANCE = 2,
        SUPER = 3
    }
}
