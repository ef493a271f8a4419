namespace TelmeRia.Slot.Slot.Slot101
{
    /// <summary>
    /// Icon numbers of 101 that its mystery wilds components name: Wild, the crab's mystery wild (14, Slot101Constants'
    /// MysteryCrabIcon and WildMysteryIcon), and MysteryPowerWild, the whale's mystery wild that also stays sticky
    /// (15, MysteryWhaleIcon and StickyWildIcon).
    /// </summary>
    public enum SlotIcon
    {
        Wild = Slot101Constants.MysteryCrabIcon,
        MysteryPowerWild = Slot101Constants.MysteryWhaleIcon
    }
}
