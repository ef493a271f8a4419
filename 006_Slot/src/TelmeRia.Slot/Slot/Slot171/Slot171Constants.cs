namespace TelmeRia.Slot.Slot.Slot171
{
    /// <summary>
    /// Constants of slot 171 and the slots made on it (186): its scatter icons, its sticky wild and the progressives
    /// of its jackpot panel (the breaking tiles' bonus is progressive 3: Slot171BreakingTilesComponent).
    /// </summary>
    internal static class Slot171Constants
    {
        public static readonly int[] ScatterIconIds = { 1 };

        public const int StickyWildIconId = 2;

        public static readonly int[] JackpotsIds = { 0, 1, 2 };
    }
}
