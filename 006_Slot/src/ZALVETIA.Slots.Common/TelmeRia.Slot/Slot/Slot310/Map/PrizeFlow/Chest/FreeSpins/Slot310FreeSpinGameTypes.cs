/*
 * Names of two free-spin game types, each equal to its identifier through nameof. The same names
 * reappear inside Slot310 condition keys such as IsHereBeMonstersFs.
 */
namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins
{
    /// <summary>
    /// FreeSpins game types.
    /// </summary>
    public static class Slot310FreeSpinGameTypes
    {
        public const string HereBeMonsters = nameof(HereBeMonsters);
        public const string SkullCrossbones = nameof(SkullCrossbones);
    }
}
