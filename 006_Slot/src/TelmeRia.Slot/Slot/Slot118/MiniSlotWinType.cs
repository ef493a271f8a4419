namespace TelmeRia.Slot.Slot.Slot118
{
    /// <summary>
    /// What a mini slot won on a spin; its win logo shows the state of that win.
    /// </summary>
    public enum MiniSlotWinType
    {
        None,
        Jackpot,
        S,
        ThreeFree,
        X5,
        Other
    }
}
