/*
 * Names the string keys for the base-game and free-spins mode conditions.
 */
namespace TelmeRia.Slot.Slot.Slot414.Conditions
{
    public class Slot414ConditionConstants
    {
        public const string IsBaseGameMode = "IsBaseGameMode";
        public const string IsFreeSpinsMode = "IsFreeSpinsMode";
    }
}
