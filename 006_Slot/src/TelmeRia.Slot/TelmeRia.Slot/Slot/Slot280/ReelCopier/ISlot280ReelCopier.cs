/*
 * Names the reel copier kinds and declares a copier that copies reels from one game mode to
 * another for a given slot index.
 */
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;

namespace TelmeRia.Slot.Slot.Slot280.ReelCopier
{
    /// <summary>
    /// Members cover copies between base game, free spins, giant reel free spins and re-spins
    /// modes, four re-spin copiers named by short prefixes, and an empty copier. No explicit values
    /// are set, so the member order defines the numbers, starting at 0.
    /// </summary>
    internal enum Slot280ReelCopierType
    {
        Slot280BaseGameToFreeSpinsReelCopier,
        Slot280FreeSpinsToBaseGameReelCopier,

        Slot280BaseGameToGiantReelFreeSpinsReelCopier,
        Slot280GiantReelFreeSpinsToBaseGameReelCopier,

        Slot280ReSpinsToBaseGameReelCopier,
        Slot280ReSpinsToFreeSpinsReelCopier,

        Slot280GiantReelFreeSpinsToGiantReelReSpinsReelCopier,
        Slot280GiantReelReSpinsToGiantReelFreeSpinsReelCopier,

        Slot280WHReSpinsReelCopier,
        Slot280PFTDReSpinsReelCopier,
        Slot280AMReSpinsReelCopier,
        Slot280VFReSpinsReelCopier,

        Slot280EmptyReelCopier
    }

    internal interface ISlot280ReelCopier
    {
        Slot280GameMode FromMode { get; }
        Slot280GameMode ToMode { get; }

        void CopyReels(int slotIndex);
    }
}
