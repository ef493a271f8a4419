namespace TelmeRia.Slot.Slot.Slot320
{
    /// <summary>The game modes of Slot320's slot switcher (SlotSwitcherConfig.GameMode): base spins, free spins.</summary>
    public static class GameMode
    {
        public const int BaseSpin = 0;
        public const int FreeSpins = 1;
    }
}
