namespace TelmeRia.Slot.Slot.Slot87
{
    /// <summary>
    /// Constants of slot 87: its double icons, each the second id of an icon 11 below it (Slot87BigIconCalculatorDecorator
    /// turns one back into its first icon). Which icons are doubled is a guess (the first five).
    /// </summary>
    internal static class Slot87Constants
    {
        public static readonly int[] DubleIcons = { 12, 13, 14, 15, 16 };
    }
}
