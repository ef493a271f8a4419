namespace TelmeRia.Slot.Slot.Slot188
{
    /// <summary>
    /// Constants of slot 188 (made on 171): its scatter (1), its bingo ball icon (13; the module's landing animators),
    /// its wild (2; Slot188WildReelComponent) and the progressives of its jackpot panel (minor, major, grand: BingoHelper).
    /// </summary>
    internal static class Slot188Constants
    {
        public static readonly int[] JackpotsIds = { 0, 1, 2 };
    }
}
