namespace TelmeRia.Core.BaseGame.SlotBehavior
{
    /// <summary>
    /// How a machine behaves in one kind of spin (which wilds it shows, scatter, bonus).
    /// </summary>
    public enum SlotBehaviorDescription
    {
        RegularSpinExpandingWild,
        FreeSpinExpandingWild,
        ReSpinNormalWild,
        AutoSpinExpandingWild,
        Scatter,
        Bonus
    }
}
