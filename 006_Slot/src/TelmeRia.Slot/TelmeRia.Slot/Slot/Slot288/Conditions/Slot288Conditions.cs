/*
 * Condition name keys, each equal to its identifier through nameof.
 */
namespace TelmeRia.Slot.Slot.Slot288.Conditions
{
    public static class Slot288Conditions
    {
        public const string HasExpandedIcons = nameof(HasExpandedIcons);
        public const string BeginFreeSpins = nameof(BeginFreeSpins);
    }
}
