/*
 * Defines the game modes and slot types, each split into base game, free spins and re-spins ranges
 * with explicit values.
 */
namespace TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes
{
    /// <summary>
    /// Within each group the numbers run in steps: FreeSpinsMode1 is 5 and ReSpinsMode1 is 9, so
    /// mode N is the group's first value plus N minus 1. ReSpinsMode2GiantReel comes last, at 13.
    /// </summary>
    public enum Slot280GameMode
    {
        // base game mode
        BaseGameMixedMode = 0,
        BaseGameMode1 = 1,
        BaseGameMode2 = 2,
        BaseGameMode3 = 3,
        BaseGameMode4 = 4,

        // free spins mode
        FreeSpinsMode1 = 5,
        FreeSpinsMode2 = 6,
        FreeSpinsMode3 = 7,
        FreeSpinsMode4 = 8,

        // re-spins mode
        ReSpinsMode1 = 9,
        ReSpinsMode2 = 10,
        ReSpinsMode3 = 11,
        ReSpinsMode4 = 12,
        ReSpinsMode2GiantReel = 13,
    }

    /// <summary>
    /// Slot types start at 0 and put giant reel variants inside their ranges, so slot 3 is 7 in
    /// free spins but 12 in re-spins.
    /// </summary>
    public enum Slot280SlotType
    {
        // base game mode
        BaseGameSlot1 = 0,
        BaseGameSlot2 = 1,
        BaseGameSlot3 = 2,
        BaseGameSlot4 = 3,

        // free spins mode
        FreeSpinsSlot1 = 4,
        FreeSpinsSlot2 = 5,
        FreeSpinsSlot2GiantReel = 6,
        FreeSpinsSlot3 = 7,
        FreeSpinsSlot4 = 8,

        // re-spins mode
        ReSpinsSlot1 = 9,
        ReSpinsSlot2 = 10,
        ReSpinsSlot2GiantReel = 11,
        ReSpinsSlot3 = 12,
        ReSpinsSlot4 = 13
    }
}
